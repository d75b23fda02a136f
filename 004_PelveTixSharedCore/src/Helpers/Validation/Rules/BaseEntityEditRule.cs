/*
 * Rule for editing a stored entity. It adds at most one error, checking in turn that the entity
 * exists, that it is not deleted, and EntityHelper.EntityModified against the new modified time.
 */
using System;
using System.Collections.Generic;
using PelveTix.Shared.Core.Data;

namespace PelveTix.Shared.Core.Helpers.Validation.Rules;

public class BaseEntityEditRule : IValidationRule
{
  public BaseEntityEditRule(BaseEntity baseEntityToEdit, DateTime newModifiedUtc, string notFoundErrorText = null, string deletedErrorText = null, string hasBeenModifiedErrorText = null)
  {
    _baseEntityToEdit = baseEntityToEdit;
    _newModifiedUtc = newModifiedUtc;

    // Only non-null texts replace the defaults, which match the StandardErrors texts; an empty
    // string still replaces them.
    if (notFoundErrorText != null)
    {
      _notFoundErrorText = notFoundErrorText;
    }

    if (deletedErrorText != null)
    {
      _deletedErrorText = deletedErrorText;
    }

    if (hasBeenModifiedErrorText != null)
    {
      _hasBeenModifiedErrorText = hasBeenModifiedErrorText;
    }
  }

  private readonly BaseEntity _baseEntityToEdit;
  private readonly DateTime _newModifiedUtc;
  private readonly string _notFoundErrorText = "Entity could not be found, or it might have been deleted";
  private readonly string _deletedErrorText = "Entity has been deleted";
  private readonly string _hasBeenModifiedErrorText = "Entity has been modified";

  public void Run(ICollection<string> foundErrors)
  {
    if (_baseEntityToEdit == null)
    {
      foundErrors.Add(_notFoundErrorText);
    }
    else
    {
      if (_baseEntityToEdit.DeletedUtc != null)
      {
        foundErrors.Add(_deletedErrorText);
      }
      else
      {
        // Reached only for an existing entity that is not deleted, so a deleted entity reports
        // deleted, not modified.
        if (EntityHelper.EntityModified(_baseEntityToEdit.ModifiedUtc, _newModifiedUtc))
        {
          foundErrors.Add(_hasBeenModifiedErrorText);
        }
      }
    }
  }
}
