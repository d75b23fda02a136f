/*
 * Derives tenant-scoped config ids for custom fields and their values from the tenant's id prefix,
 * the segment "Base" and a kind segment. A field id ends with the definition's Name, and a value
 * id ends with Name + "+" + entityId, for example Name+E1.
 */
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Auth.Contract.ConfigEntities;

namespace PelveTix.Base.Core.Helpers;

public class CustomFieldImportHelper
{
  public static string GetCustomFieldId( string tenantId, ICustomFieldDefinition customFieldDefinition )
  {
    return ConfigIdHelper.GetId(
      ConfigIdHelper.GetTenantIdPrefixFromTenantId( tenantId ),
      "Base",
      "CustomField",
      customFieldDefinition.Name
    );
  }

  public static string GetCustomFieldValueId( string tenantId, ICustomFieldDefinition customFieldDefinition, string entityId )
  {
    return ConfigIdHelper.GetId(
      ConfigIdHelper.GetTenantIdPrefixFromTenantId( tenantId ),
      "Base",
      "CustomFieldValue",
      customFieldDefinition.Name + "+" + entityId
    );
  }
}
