namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.SystemConfiguration;

/// <summary>
/// Admin landing page for the system configuration areas.
/// </summary>
public partial class SystemConfigurationIndex : PelveTixAdminPageBase
{
}
