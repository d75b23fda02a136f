/*
 * Adds a not-found error when the email queue entity it was given is null; it performs no other
 * check, and the model's fields are checked by a separate rule.
 */
using PelveTix.Shared.Core.Helpers.Validation.Rules;

namespace PelveTix.Base.Core.Services.EmailQueue.ValidatioRules;

public class EmailQueueDbValidationRule : IValidationRule
{
    private readonly PelveTix.Base.Core.Data.Entities.EmailQueue _dbModel;

    public EmailQueueDbValidationRule(PelveTix.Base.Core.Data.Entities.EmailQueue dbModel)
    {
        _dbModel = dbModel;
    }

    public void Run(ICollection<string> foundErrors)
    {
        if (_dbModel == null)
        {
            foundErrors.Add("Email Queue model not found!");
        }
    }
}
