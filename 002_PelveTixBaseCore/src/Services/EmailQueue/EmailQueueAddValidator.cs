/*
 * Sets up validation of an EmailQueueModel by filling the inherited _rules list with a single
 * rule, EmailQueueRequiredFields, bound to the given model.
 */
using System.Collections.Generic;
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.EmailQueue;

namespace PelveTix.Base.Core.Services.EmailQueue
{
    public class EmailQueueAddValidator : RuleValidator
    {
        public EmailQueueAddValidator(EmailQueueModel data) {
            _rules = new List<IValidationRule>
            {
                new ValidatioRules.EmailQueueRequiredFields(data),
            };
        }
    }
}
