/*
 * Registers each configured tenant as an active allowed tenant with demo-test status None, unless
 * an allowed tenant with the same TenantId is already stored. The stored allowed tenants are read
 * once through a storage from the factory, and new entries go through the allowed tenant service.
 * Additions are logged and counted in the returned DataImportResult, and a thrown exception stops
 * the loop and is reported in it.
 */
using System.Reflection;
using PelveTix.Auth.Contract.ConfigEntities.Importers;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Shared.Core.Models.AllowedTenant;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Core.Data.ConfigImporters.Tenants;

/// <summary>
/// AllowedTenantConfigImporter
/// </summary>
public class AllowedTenantConfigImporter : ITenantConfigImporter
{
    private readonly IAllowedTenantService _allowedTenantService;
    private IBaseDbFactory _baseDbFactory;
    public AllowedTenantConfigImporter(IAllowedTenantService allowedTenantService, IBaseDbFactory baseDbFactory)
    {
        _allowedTenantService = allowedTenantService;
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
        // This value is lower than the 3.0 and 4.0 returned by the other tenant importers here.
        return 1.0;
    }

    /// <summary>
    /// Import
    /// </summary>
    public DataImportResult Import(IEnumerable<TenantConfig> tenants)
    {
        DataImportResult result = new DataImportResult(this);
        // The null check sits before the try and returns a result holding only this exception.
        if (tenants == null)
        {
            result.Exceptions.Add(new ArgumentException("Tenant collection is null!"));
            return result;
        }

        try
        {
            // The snapshot is taken once and is not updated when a tenant is added, so a TenantId
            // listed twice in the input reaches Add twice.
            var existingAllowedTenants = _baseDbFactory.Create().AllowedTenants.ToList();
            foreach (var tenant in tenants)
            {
                var existingAllowedTenant = existingAllowedTenants.FirstOrDefault(x => x.TenantId == tenant.TenantId);
                if (existingAllowedTenants.Any(x => x.TenantId == tenant.TenantId))
                {
                    continue;
                }

                // Demo-test info starts with status None and with no cron expression or startup
                // flag set.
                _allowedTenantService.Add(new AddAllowedTenantModel()
                {
                    TenantId = tenant.TenantId,
                    Description = tenant.Name,
                    IsActive = true,
                    DemoTestInfo = new AllowedTenantDemoTestInfo()
                    {
                        Status = DemoTestStatusType.None,
                        CronSchedulingExpression = null,
                        InjectAtStartup = null
                    }
                });

                result.Logg.Add($"Added allowed tenant with id: {tenant.TenantId}, name: {tenant.Name}");
                result.AddedItems += 1;
            }
        }
        catch (Exception ex)
        {
            // Creates the Exceptions list if it is missing before adding the caught exception.
            if (result.Exceptions == null)
            {
                result.Exceptions = new List<Exception>();
            }
            result.Exceptions.Add(ex);
            return result;
        }

        return result;
    }
}
