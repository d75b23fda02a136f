/*
 * Checks Email and OtherEmail with the DataAnnotations EmailAddressAttribute, but only when
 * SourceType counts as user-entered. Blank values pass, and each invalid field adds its own
 * message to foundErrors.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.BasePerson;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Core.Services.BasePerson.ValidationRules;

public class BasePersonEmailFormat(BasePersonBaseModel data) : IValidationRule
{
    private readonly BasePersonBaseModel _data = data;

    public void Run(ICollection<string> foundErrors)
    {
        // Data from any other source skips the format checks entirely.
        if (!DataEntrySourceDefinition.IsUserEntered(_data.SourceType))
            return;
        var emailValidator = new EmailAddressAttribute();
        if (!string.IsNullOrWhiteSpace(_data.Email) && !emailValidator.IsValid(_data.Email))
            foundErrors.Add("Email must be a valid email address.");
        if (!string.IsNullOrWhiteSpace(_data.OtherEmail) && !emailValidator.IsValid(_data.OtherEmail))
            foundErrors.Add("Other email must be a valid email address.");
    }
}
