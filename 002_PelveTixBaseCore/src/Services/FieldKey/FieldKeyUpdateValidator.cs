/*
 * Builds the validator used before a field key is updated. It receives the loaded row, but its
 * only rule is FieldKeyRequiredFields on the incoming data and tenant id. A missing row is
 * therefore not reported here and is left to the caller's own null check.
 */
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.FieldKey;
using System.Collections.Generic;
using PelveTix.Base.Core.Services.FieldKey.ValidationRules;

namespace PelveTix.Base.Core.Services.FieldKey
{
    public class FieldKeyUpdateValidator : RuleValidator
    {
        public FieldKeyUpdateValidator(FieldKeyBaseModel data, string tenantId, Data.Entities.FieldKey dbModel)
        {
            _rules = new List<IValidationRule>()
            {
                new FieldKeyRequiredFields(data, tenantId),

            };
        }
    }
}
