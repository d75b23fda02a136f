/*
 * Creates an auth sync record for each tenant custom field that belongs to the user or group
 * custom field entity defined in AuthDefinitions and has no record with the same CustomFieldId
 * yet. For every custom field a fresh storage is taken from the factory and queried. When a record
 * is added it is saved at once, so each addition is stored before the next field is checked.
 * Additions are logged and counted in the returned DataImportResult. A thrown exception stops the
 * run and is reported there, and earlier saves stay in place.
 */
using System.Reflection;
using PelveTix.Auth.Contract.ConfigEntities.Importers;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Shared.Core.Models.AllowedTenant;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Data.ConfigImporters.Tenants;

/// <summary>
/// AuthSyncCustomFieldTenantConfigImporter
/// </summary>
public class AuthSyncCustomFieldTenantConfigImporter : ITenantConfigImporter
{
    private IBaseDbFactory _baseDbFactory;
    public AuthSyncCustomFieldTenantConfigImporter(IBaseDbFactory baseDbFactory)
    {
        _baseDbFactory = baseDbFactory;
    }

    /// <summary>
    /// GetModuleName
    /// </summary>
    /// <returns></returns> 
    public string GetModuleName()
    {
        return "Base";
    }

    /// <summary>
    /// GetName
    /// </summary>
    /// <returns></returns>
    public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

    /// <summary>
    /// GetSortOrder
    /// </summary>
    /// <returns></returns>
    public double GetSortOrder()
    {
        // This is the highest sort value among the tenant importers here; allowed tenants return
        // 1.0 and custom fields return 3.0.
        return 4.0;
    }

    /// <summary>
    /// Import
    /// </summary>
    public DataImportResult Import(IEnumerable<TenantConfig> tenants)
    {
        DataImportResult result = new DataImportResult(this);
        if (tenants == null)
        {
            result.Exceptions.Add(new ArgumentException("Tenant collection is null!"));
            return result;
        }

        try
        {
            foreach (var tenant in tenants)
            {
                // A tenant whose CustomFields is null throws here; the exception is caught below
                // and ends the import.
                foreach (var customField in tenant.CustomFields)
                {
                    IStorage storage = _baseDbFactory.Create();
                    var existingAuthSyncCustomField = storage.AuthSyncCustomFields.FirstOrDefault(x => x.CustomFieldId == customField.CustomFieldId);
                    var testCustomFieldUserDefinitionId = AuthDefinitions.GetCustomFieldUserDefinitionId();
                    var testCustomFieldGroupDefinitionId = AuthDefinitions.GetCustomFieldGroupDefinitionId();

                    if (existingAuthSyncCustomField == null)
                    {
                        // Fields of any other entity are skipped without a log entry; only the
                        // user and group definition ids qualify.
                        if (
                            customField.CustomFieldEntityId == testCustomFieldUserDefinitionId ||
                            customField.CustomFieldEntityId == testCustomFieldGroupDefinitionId)
                        {
                            existingAuthSyncCustomField = new AuthSyncCustomField()
                            {
                                CustomFieldId = customField.CustomFieldId,
                                Description = customField.Title
                            };
                            storage.Add(existingAuthSyncCustomField);
                            

                            result.Logg.Add($"Added auth sync custom field with id: {customField.CustomFieldId}, title: {customField.Title}");
                            // The count and log entry are made before SaveChanges, so a failing
                            // save leaves them raised while the exception goes into the result.
                            result.AddedItems += 1;
                            storage.SaveChanges();
                        }
                        

                    }
                }
            }
        }
        catch (Exception ex)
        {
            result.Exceptions.Add(ex);
            return result;
        }

        return result;
    }


}
