namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.ConfigInfo;

/// <summary>
/// The policies of one application, optionally narrowed to those that admit a role.
/// </summary>
public class ConfigInfoPolicyListViewModel
{
    public string ApplicationId { get; set; }
    public string ApplicationName { get; set; }
    public string RoleName { get; set; }
    public List<ConfigInfoPolicyViewModel> Policies { get; set; } = new List<ConfigInfoPolicyViewModel>();
    public bool ShowDevInfo { get; set; }
}

/// <summary>
/// One policy: a caller passes when one of AllowedRoleNames or all of RequiredRoleNames are in
/// its role claims.
/// </summary>
public class ConfigInfoPolicyViewModel
{
    public string Name { get; set; }
    public string Description { get; set; }
    public List<string> AllowedRoleNames { get; set; } = new List<string>();
    public List<string> RequiredRoleNames { get; set; } = new List<string>();
}
