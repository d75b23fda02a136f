using PelveTix.Auth.Contract.ConfigEntities;
using System;
using System.Collections.Generic;

namespace PelveTix.Shared.Core.Helpers.Validation.Rules;

public class TenantValidationRule : IValidationRule
{
  public TenantValidationRule(string tenantId, string fieldName = "TenantId")
  {
    _tenantId = tenantId;
    _fieldName = fieldName;
  }

  private readonly string _tenantId;
  private readonly string _fieldName;

  /// <summary>
  /// The expected format is "&lt;2+ chars&gt;_PelveTix_Tenant_&lt;2+ chars&gt;", compared ordinally
  /// and case-sensitively. An empty value or a wrong part count stops the checks early. Otherwise
  /// every failing part is reported.
  /// </summary>
  public void Run(ICollection<string> foundErrors)
  {
    if (string.IsNullOrEmpty(_tenantId))
    {
      foundErrors.Add(_fieldName + " is empty!");
      return;
    }

    var parts = _tenantId.Split('_');
    if (parts.Length != 4)
    {
      foundErrors.Add(_fieldName + " must be of four parts separated with '_' character!");
      return;
    }

    if (parts[0].Length < 2)
    {
      foundErrors.Add(_fieldName + " with its first part must be at least two characters long!");
    }

    if (!parts[1].Equals("PelveTix"))
    {
      foundErrors.Add(_fieldName + " with its second part must be equal to 'PelveTix'!");
    }

    if (!parts[2].Equals("Tenant"))
    {
      foundErrors.Add(_fieldName + " with its third part must be equal to 'Tenant'!");
    }

    if (parts[3].Length < 2)
    {
      foundErrors.Add(_fieldName + " with its fourth part must be at least two characters long!");
    }
  }
}
