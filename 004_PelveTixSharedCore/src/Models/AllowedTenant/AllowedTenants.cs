/*
 * Models for an allowed tenant. A shared base holds the tenant id, description, active flag and
 * demo-test settings (status, optional cron expression, optional startup-inject flag). The add and
 * edit models extend it, and the edit model also carries the earlier tenant id.
 */
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Models.AllowedTenant;

public class AllowedTenantInfoModel : AllowedTenantBaseModel
{
    public AllowedTenantInfoModel(string tenantId, string description)
    {
        TenantId = tenantId;
        Description = description;
        // Demo-test settings start as an empty object rather than null; IsActive stays false.
        DemoTestInfo = new();
    }
}

public class AddAllowedTenantModel : AllowedTenantBaseModel, IAllowedTenantValidationModel
{

}

public class EditAllowedTenantModel : AllowedTenantBaseModel, IAllowedTenantValidationModel
{
    public string OldTenantId { get; set; }
}
public class AllowedTenantBaseModel
{
    public string TenantId { get; set; }
    public string? Description { get; set; }
    public bool IsActive { get; set; }

    public AllowedTenantDemoTestInfo DemoTestInfo { get; set; }// these are defaults, will overwrite with app settings if not null
}

public class AllowedTenantDemoTestInfo
{
    public DemoTestStatusType Status { get; set; }
    public string? CronSchedulingExpression { get; set; }
    public bool? InjectAtStartup { get; set; } // null from webclient seems to get converted to false
}
