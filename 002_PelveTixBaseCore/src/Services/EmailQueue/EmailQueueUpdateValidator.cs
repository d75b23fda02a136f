/*
 * Validates an email queue update with two rules: the stored entity must have been found, and the
 * incoming model must have its required fields.
 */
using PelveTix.Base.Core.Services.EmailQueue.ValidatioRules;
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.EmailQueue;

namespace PelveTix.Base.Core.Services.EmailQueue;

public class EmailQueueUpdateValidator : RuleValidator
{
    public EmailQueueUpdateValidator(EmailQueueModel data, PelveTix.Base.Core.Data.Entities.EmailQueue emailQueue)
    {
        this._rules = new List<IValidationRule>()
        {
            new EmailQueueDbValidationRule(emailQueue),
            new EmailQueueRequiredFields(data),
        };
    }
}
