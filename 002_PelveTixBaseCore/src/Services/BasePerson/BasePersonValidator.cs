/*
 * Builds the rule lists used to validate a person on add and on update. Both constructors fill the
 * inherited _rules list with the same required-fields rule, so add and update check the same
 * fields.
 */
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Services.BasePerson.ValidationRules;
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.BasePerson;

namespace PelveTix.Base.Core.Services.BasePerson;

public class BasePersonAddValidator : RuleValidator
{
    public BasePersonAddValidator(BasePersonBaseModel data, string tenantId)
    {
        _rules = new List<IValidationRule>()
        {
            new BasePersonRequiredFields(data, tenantId)
        };
    }
}

public class BasePersonUpdateValidator : RuleValidator
{
    public BasePersonUpdateValidator(BasePersonBaseModel data, string tenantId,  Data.Entities.BasePerson dbModel)
    {
        _rules = new List<IValidationRule>()
        {
            new BasePersonRequiredFields(data, tenantId),
        };
    }
}
