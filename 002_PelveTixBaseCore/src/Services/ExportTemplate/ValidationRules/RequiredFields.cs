/*
 * Export template validation rule that adds one message to the caller's error collection for each
 * of EntityId and Name that is null or empty. It never clears the collection and does not throw
 * for a blank model.
 */
using System.Collections.Generic;
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.ExportTemplate;

namespace PelveTix.Base.Core.Services.ExportTemplate.ValidationRules;

public class RequiredFields : IValidationRule
{
    // Private data members
    private readonly IExportTemplateValidationModel _model;

    // Constructors
    public RequiredFields(IExportTemplateValidationModel model)
    {
        _model = model;
    }

    // Public methods
    public void Run(ICollection<string> foundErrors)
    {
        // A value made only of spaces passes, because IsNullOrEmpty is used. When both fields are
        // blank, two messages are added.
        if (string.IsNullOrEmpty(_model.EntityId))
        {
            foundErrors.Add("Entity is required");
        }

        if (string.IsNullOrEmpty(_model.Name))
        {
            foundErrors.Add("Name is required");
        }
    }
}
