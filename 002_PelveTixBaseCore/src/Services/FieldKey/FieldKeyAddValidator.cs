/*
 * Builds the validator run before a field key is inserted. Its only rule is FieldKeyRequiredFields
 * on the model and tenant id, and RuleValidator.Run collects the messages that rule adds.
 */
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.FieldKey;
using System.Collections.Generic;
using PelveTix.Base.Core.Services.FieldKey.ValidationRules;

namespace PelveTix.Base.Core.Services.FieldKey
{
    public class FieldKeyAddValidator : RuleValidator
    {
        public FieldKeyAddValidator(FieldKeyBaseModel data, string tenantId)
        {
            _rules = new List<IValidationRule>()
            {
                new FieldKeyRequiredFields(data, tenantId),

            };
        }
    }
}
