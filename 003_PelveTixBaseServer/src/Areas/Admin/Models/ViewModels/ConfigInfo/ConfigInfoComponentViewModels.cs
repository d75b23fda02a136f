namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.ConfigInfo;

/// <summary>
/// The components of one application.
/// </summary>
public class ConfigInfoComponentListViewModel
{
    public string ApplicationId { get; set; }
    public string ApplicationName { get; set; }
    public List<ConfigInfoComponentViewModel> Components { get; set; } = new List<ConfigInfoComponentViewModel>();
    public bool ShowDevInfo { get; set; }
}

/// <summary>
/// One component with the names of the roles that belong to it.
/// </summary>
public class ConfigInfoComponentViewModel
{
    public string ComponentId { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string ModuleName { get; set; }
    public double SortOrder { get; set; }
    public List<string> RoleNames { get; set; } = new List<string>();
}
