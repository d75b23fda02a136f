/*
 * Validates an EditAllowedTenantModel with the same rules as the add validator, plus a tenant
 * check on OldTenantId. Both the old and the new tenant id are passed through
 * TenantValidationRule, each with its own field name.
 */
using System.Collections.Generic;
using PelveTix.Base.Core.Services.FileItems.ValidationRules;
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.AllowedTenant;

namespace PelveTix.Base.Core.Services.AllowedTenants
{
    public class AllowedTenantEditValidator : RuleValidator
    {
        public AllowedTenantEditValidator(EditAllowedTenantModel data)
        {
            _rules = new List<IValidationRule>
            {
                new TenantValidationRule(data.OldTenantId, "OldTenantId"),
                new TenantValidationRule(data.TenantId, "TenantId"),
                new AllowedTenantRequiredFields(data)
            };
        }
    }
}
