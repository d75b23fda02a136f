using PelveTix.Auth.Contract.ConfigEntities.Applications;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.ConfigInfo;

/// <summary>
/// The application configs known to this installation; ShowDevInfo reveals developer details.
/// </summary>
public class ConfigInfoApplicationsViewModel
{
    public List<ApplicationConfig> Applications { get; set; } = new List<ApplicationConfig>();
    public bool ShowDevInfo { get; set; }
}
