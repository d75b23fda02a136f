namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.ConfigInfo;

/// <summary>
/// The roles of one application, optionally narrowed to a component or a role name.
/// </summary>
public class ConfigInfoRoleListViewModel
{
    public string ApplicationId { get; set; }
    public string ApplicationName { get; set; }
    public string ComponentId { get; set; }
    public string RoleName { get; set; }
    public List<ConfigInfoRoleViewModel> Roles { get; set; } = new List<ConfigInfoRoleViewModel>();
    public bool ShowDevInfo { get; set; }
}

/// <summary>
/// One role with its component and the policies that admit it.
/// </summary>
public class ConfigInfoRoleViewModel
{
    public string RoleId { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string ComponentName { get; set; }
    public List<string> PolicyNames { get; set; } = new List<string>();
}
