/*
 * Seeds two allowed tenants into IStorage whenever the environment mode is anything other than
 * AzureLive: a demo company and the test tenant from TenantDefinitions. Each tenant is looked up
 * by TenantId first, then added and saved only when absent, so repeated runs leave storage
 * unchanged once both exist.
 */
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Shared.Core.Data.Foundation;
using PelveTix.Shared.Core.Types;
using PelveTix.Auth.Contract.Definitions;

namespace PelveTix.Base.Core.Data.DataImporters.Foundation;

public class BaseFoundationDemoTestDataInjector : IFoundationDataInjector
{
    public string GetModuleName() => "Base";
    public string GetName() => MethodInfo.GetCurrentMethod()?.DeclaringType?.Name ?? "";
    public double GetSortOrder() => 3;

    public void Inject(IServiceProvider serviceProvider, IConfigEntities configEntities, ILogger logger, DateTime baselineDate)
    {
        var storage = serviceProvider.GetService<IStorage>()!;

        // add demo and test tenants
        var environmentHandler = serviceProvider.GetService<IEnvironmentHandler>()!;
        if (environmentHandler.EnvironmentMode != EnvironmentMode.AzureLive)
        {
            // The existence check keeps a second run from adding a duplicate row for the same
            // TenantId.
            var demoTenant = storage.AllowedTenants.Any(
                x => x.TenantId == "DEMO_PelveTix_Tenant_DemoCompany");
            if (!demoTenant)
            {
                // The demo tenant starts with its demo/test status Active; the cron expression "0
                // 4 * * *" means daily at 04:00.
                storage.Add(new AllowedTenant
                {
                    TenantId = "DEMO_PelveTix_Tenant_DemoCompany",
                    Description = "Demo Company",
                    IsActive = true,
                    DemoTestStatus = DemoTestStatusType.Active,
                    DemoTestCronSchedulingExpression = "0 4 * * *"
                });
                // Saved straight away, so the demo tenant stays persisted even if adding the test
                // tenant fails later.
                storage.SaveChanges();
            }

            var testTenant = storage.AllowedTenants.Any(
                x => x.TenantId == TenantDefinitions.GetTestTenant().TenantId);
            if (!testTenant)
            {
                // Unlike the demo tenant, the test tenant starts Inactive but shares the same
                // schedule.
                storage.Add(new AllowedTenant
                {
                    TenantId = TenantDefinitions.GetTestTenant().TenantId,
                    Description = TenantDefinitions.GetTestTenant().Name,
                    IsActive = true,
                    DemoTestStatus = DemoTestStatusType.Inactive,
                    DemoTestCronSchedulingExpression = "0 4 * * *"
                });
                storage.SaveChanges();
            }
        }
    }
}
