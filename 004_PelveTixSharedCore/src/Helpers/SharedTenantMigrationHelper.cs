/*
 * Swaps a tenant's id, domain and short id in exported JSON for fixed placeholders, and on import
 * fills the placeholders with the values of the tenant given, which may be a different one.
 * CreateTenantDomain and CreateTenantIdShort check the tenant id with SharedTenantValidator and
 * throw on any error.
 */
using System;
using System.Linq;
using PelveTix.Shared.Core.Helpers.Validation;

namespace PelveTix.Shared.Core.Helpers;
public class SharedTenantMigrationHelper
{
  public const string TenantIdPlaceHolder = "TENANTIDPLACEHOLDER";
  public const string TenantDomainPlaceHolder = "TENANTDOMAINPLACEHOLDER";
  public const string TenantIdShortPlaceHolder = "TENANTIDSHORTPLACEHOLDER";

  /// <summary>
  /// Gives the lowercased fourth part plus ".com". For example, "AB_PelveTix_Tenant_Cd" gives
  /// "cd.com". An invalid tenant id throws.
  /// </summary>
  public static string CreateTenantDomain(string tenantId)
  {
    var validator = new SharedTenantValidator(tenantId);
    var foundErrors = validator.Run();
    if (foundErrors.Any())
    {
      var errors = SharedTenantValidator.ConvertErrorsToString(foundErrors);
      throw new Exception("CreateTenantDomain failed! TenantId: " + tenantId + ", error: " + errors);
    }

    var parts = tenantId.Split('_');
    if (parts.Length == 4)
    {
      return parts.ElementAt(3).ToLower() + ".com";
    }

    throw new Exception($"CreateTenantDomain failed! TenantId: {tenantId}, illegal number of parts: {parts.Length}");
  }

  public static string CreateTenantIdShort(string tenantId)
  {
    var validator = new SharedTenantValidator(tenantId);
    var foundErrors = validator.Run();
    if (foundErrors.Any())
    {
      var errors = SharedTenantValidator.ConvertErrorsToString(foundErrors);
      throw new Exception("CreateTenantIdShort failed! TenantId: " + tenantId + ", error: " + errors);
    }

    // Example: "AB_PelveTix_Tenant_Cd" gives "ABPELVETIXTENANTCD".
    return tenantId.Replace("_", "").ToUpper();
  }

  /// <summary>
  /// Replaces the full tenant id first, then the domain, then the short id. Replacement is ordinal
  /// and case-sensitive: for "AB_PelveTix_Tenant_Cd", "cd.com" becomes the domain placeholder but
  /// "CD.com" stays. An invalid tenant id throws from CreateTenantDomain.
  /// </summary>
  public static string GetExportJsonReplacement(string json, string tenantId)
  {
    json = json.Replace(tenantId, TenantIdPlaceHolder);
    var tenantDomain = CreateTenantDomain(tenantId);
    json = json.Replace(tenantDomain, TenantDomainPlaceHolder);
    var tenantIdShort = CreateTenantIdShort(tenantId);
    json = json.Replace(tenantIdShort, TenantIdShortPlaceHolder);

    return json;
  }

  /// <summary>
  /// Reverses the export using the target tenant's values: for "EF_PelveTix_Tenant_Gh" the domain
  /// placeholder becomes "gh.com" and the short id placeholder becomes "EFPELVETIXTENANTGH".
  /// </summary>
  public static string GetImportJsonReplacement(string json, string tenantId)
  {
    json = json.Replace(TenantIdPlaceHolder, tenantId);
    var tenantDomain = CreateTenantDomain(tenantId);
    json = json.Replace(TenantDomainPlaceHolder, tenantDomain);
    var tenantIdShort = CreateTenantIdShort(tenantId);
    json = json.Replace(TenantIdShortPlaceHolder, tenantIdShort);

    return json;
  }

  public static bool CompareIds(string sourceId, string targetId)
  {
    return true;
  }
}
