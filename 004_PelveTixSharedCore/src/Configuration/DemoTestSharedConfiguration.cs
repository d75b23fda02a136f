/*
 * Constants for a demo tenant and its test schedule. GetDemoTenant builds a new TenantConfig from
 * the demo id and name on each call, so changing one result never affects another.
 */
using PelveTix.Auth.Contract.ConfigEntities.Tenants;

namespace PelveTix.Shared.Core.Configuration;

public class DemoTestSharedConfiguration
{
    public const string DemoTenantId = "DEMO_PelveTix_Tenant_DemoCompany";
    public const string DemoTenantName = "Demo Company";
    public const string DemoTestDefaultCronSchedulingExpression = "0 4 * * *"; // “At 04:00 daily.” (CronSchedulingExpression)

    public static TenantConfig GetDemoTenant()
    {
        return new TenantConfig()
        {
            TenantId = DemoTenantId,
            Name = DemoTenantName
        };
    }
}
