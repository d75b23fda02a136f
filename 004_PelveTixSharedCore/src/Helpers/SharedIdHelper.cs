/*
 * Builds and converts tenant-scoped ids from id definition types and a friendly id counter. Each
 * generic method creates its type argument through CreateInstanceFromType and reads Name,
 * FormatString or CounterId from it. ConfigIdHelper then joins a tenant prefix, the module name,
 * the definition name and a last part. The conversion methods split an id on '_' into four parts
 * and rebuild it for another tenant.
 */
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Services;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace PelveTix.Shared.Core.Helpers;

public class SharedIdHelper
{
  public SharedIdHelper(IFriendlyIdCounterService friendlyIdCounterService)
  {
    _friendlyIdCounterService = friendlyIdCounterService;
  }

  /// <summary>
  /// This value passes TenantValidationRule: four parts, with "VP" and "FenteVia" each at least two
  /// characters.
  /// </summary>
  public const string GeneralTenantId = "VP_PelveTix_Tenant_FenteVia";

  /// <summary>
  /// Set once by the constructor and not null-checked; only CreateFriendlyIdAsync uses it.
  /// </summary>
  public IFriendlyIdCounterService _friendlyIdCounterService { get; }

  /// <summary>
  /// The type parameter has the same name as the interface, so typeof in each generic method here
  /// means the caller's type argument. That type needs a public parameterless constructor and must
  /// implement the interface, or creation or the cast fails.
  /// </summary>
  public string GenerateUniqueId<ISharedIdDefinition>(string tenantId, string friendlyId, string moduleName = "Base")
  {
    var tenantPart = ConfigIdHelper.GetTenantIdPrefixFromTenantId(tenantId);
    var isharedIdDefinition = CreateInstanceFromType(typeof(ISharedIdDefinition));
    var friendlyIdPart = GetCleanFriendlyId(isharedIdDefinition.FormatString, friendlyId);

    return ConfigIdHelper.GetId(tenantPart, moduleName, isharedIdDefinition.Name, friendlyIdPart);
  }

  /// <summary>
  /// The last part is the tenant's short id plus a fresh unique part, which
  /// ConvertUniqueMigrationSafeIdToNewTenant can later rewrite for another tenant.
  /// </summary>
  public string GenerateUniqueMigrationSafeId<ISharedIdDefinition>(string tenantId, string moduleName = "Base")
  {
    var migrationSafeIdPart = CreateUniqueMigrationSafeIdPart(tenantId);

    var tenantPart = ConfigIdHelper.GetTenantIdPrefixFromTenantId(tenantId);
    var isharedIdDefinition = CreateInstanceFromType(typeof(ISharedIdDefinition));

    return ConfigIdHelper.GetId(tenantPart, moduleName, isharedIdDefinition.Name, migrationSafeIdPart);
  }

  public string CreateFriendlyId<ISharedIdDefinition>(string tenantId, IDbTransactionHandler dbTransactionHandler = null)
  {
    // Blocks the calling thread until the async call completes.
    return CreateFriendlyIdAsync<ISharedIdDefinition>(tenantId, dbTransactionHandler).ConfigureAwait(false).GetAwaiter().GetResult();
  }

  public async Task<string> CreateFriendlyIdAsync<ISharedIdDefinition>(string tenantId, IDbTransactionHandler dbTransactionHandler = null, CancellationToken cancellation = default)
  {
    var isharedIdDefinition = CreateInstanceFromType(typeof(ISharedIdDefinition));

    var id = await _friendlyIdCounterService.NextWithFormatStringAsync(tenantId, isharedIdDefinition.CounterId, isharedIdDefinition.FormatString, dbTransactionHandler, cancellation, null);
    return id;
  }

  /// <summary>
  /// Removes the text before the first "{" of the format string wherever it occurs in the friendly
  /// id: format "INV{0:00000}" and id "INV00042" give "00042". A format string without "{" makes
  /// IndexOf return -1 and Substring throw.
  /// </summary>
  public string GetCleanFriendlyId(string formatString, string friendlyId)
  {
    var index = formatString.IndexOf("{");
    var textPartToSearchFor = formatString.Substring(0, index);
    return friendlyId.Replace(textPartToSearchFor, "");
  }

  public string GetName<ISharedIdDefinition>()
  {
    var isharedIdDefinition = CreateInstanceFromType(typeof(ISharedIdDefinition));
    return isharedIdDefinition.Name;
  }

  /// <summary>
  /// Rebuilds a four-part id with the first part swapped for the prefix derived from tenantId. An
  /// id with any other part count comes back unchanged.
  /// </summary>
  public string TryFixTenantIdPart(string id, string tenantId)
  {
    var parts = id.Split('_');
    if (parts.Length == 4)
    {
      var tenantPart = ConfigIdHelper.GetTenantIdPrefixFromTenantId(tenantId);

      var part2 = parts[1];
      var part3 = parts[2];
      var part4 = parts[3];
      return ConfigIdHelper.GetId(tenantPart, part2, part3, part4);
    }
    return id;
  }

  /// <summary>
  /// The fourth part must split on '-' into exactly two pieces. The second piece is kept and the
  /// first is rebuilt for the new tenant, so "ABPELVETIXTENANTCD-123" becomes
  /// "EFPELVETIXTENANTGH-123" for "EF_PelveTix_Tenant_GH". Any other shape throws
  /// ArgumentException.
  /// </summary>
  public string ConvertUniqueMigrationSafeIdToNewTenant(string id, string newTenantId)
  {
    var parts = id.Split('_');
    if (parts.Length == 4)
    {
      var tenantPart = ConfigIdHelper.GetTenantIdPrefixFromTenantId(newTenantId);

      var part2 = parts[1];
      var part3 = parts[2];
      var part4 = parts[3];
      var migrationSafeIDPart = part4.Split('-');
      if (migrationSafeIDPart.Length == 2)
      {
        // First part is the migrationSafeID
        var uniqueIdPart = migrationSafeIDPart[1];
        part4 = CreateUniqueMigrationSafeIdPart(newTenantId, uniqueIdPart);

        return ConfigIdHelper.GetId(tenantPart, part2, part3, part4);
      }
    }
    throw new ArgumentException("TenantId: " + newTenantId + " is in invalid format! Need four parts to convert!");
  }

  /// <summary>
  /// For tenant "AB_PelveTix_Tenant_CD" this gives "ABPELVETIXTENANTCD-" followed by the unique
  /// part. An invalid tenant id throws.
  /// </summary>
  public string CreateUniqueMigrationSafeIdPart(string tenantId, string uniqueIdPart = null)
  {
    // A null or empty unique part is replaced by a fresh one from ConfigIdHelper.
    if (string.IsNullOrEmpty(uniqueIdPart))
    {
      uniqueIdPart = ConfigIdHelper.GenerateUniqueId();
    }

    return SharedTenantMigrationHelper.CreateTenantIdShort(tenantId) + "-" + uniqueIdPart;
  }

  ISharedIdDefinition CreateInstanceFromType(Type type)
  {
    return (ISharedIdDefinition)Activator.CreateInstance(type);
  }
}
