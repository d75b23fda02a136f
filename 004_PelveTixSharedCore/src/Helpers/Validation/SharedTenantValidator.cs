/*
 * Checks a tenant id with one TenantValidationRule under the default field name "TenantId"; Run
 * returns the errors, empty for a valid id.
 */
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using System.Collections.Generic;

namespace PelveTix.Shared.Core.Helpers.Validation;

public class SharedTenantValidator : RuleValidator
{
  public SharedTenantValidator(string tenantId)
  {
    _rules = new List<IValidationRule>()
    {
      new TenantValidationRule(tenantId)
    };
  }
}
