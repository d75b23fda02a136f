/*
 * Validates an AddAllowedTenantModel by storing two rules in the inherited _rules list: a tenant
 * check on TenantId and the shared description check. The constructor only assembles the rules and
 * does not evaluate them.
 */
using System.Collections.Generic;
using PelveTix.Base.Core.Services.FileItems.ValidationRules;
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.AllowedTenant;

namespace PelveTix.Base.Core.Services.AllowedTenants
{
    public class AllowedTenantAddValidator : RuleValidator
    {
        public AllowedTenantAddValidator(AddAllowedTenantModel data)
        {
            _rules = new List<IValidationRule>
            {
                new TenantValidationRule(data.TenantId, "TenantId"),
                new AllowedTenantRequiredFields(data)
            };
        }
    }
}
