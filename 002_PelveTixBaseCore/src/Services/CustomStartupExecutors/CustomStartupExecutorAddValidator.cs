/*
 * Validates a new startup executor model, with the required-fields rule as the only rule this
 * validator registers.
 */
using PelveTix.Base.Core.Services.CustomStartupExecutors.ValidationRules;
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.CustomExecutor;

namespace PelveTix.Base.Core.Services.CustomStartupExecutors;

public class CustomStartupExecutorAddValidator : RuleValidator
{
    public CustomStartupExecutorAddValidator(AddCustomStartupExecutorModel data)
    {
        this._rules = new List<IValidationRule>()
        {
            new CustomStartupExecutorRequiredFields(data)
        };
    }
}
