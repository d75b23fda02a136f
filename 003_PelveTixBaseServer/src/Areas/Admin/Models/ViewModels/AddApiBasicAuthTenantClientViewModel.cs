using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels;

/// <summary>
/// Form model of the MVC page that adds an API basic-auth tenant client.
/// </summary>
public class AddApiBasicAuthTenantClientViewModel
{
    public string TenantId { get; set; }
    [Required(ErrorMessage = "Name is required")]
    public string ApiBasicAuthTenantClientName { get; set; }
    [Required(ErrorMessage = "Username is required")]
    public string ApiBasicAuthTenantClientUsername { get; set; }
    [Required(ErrorMessage = "Password is required")]
    public string ApiBasicAuthTenantClientPassword { get; set; }
    /// <summary>
    /// ClientId, EntityId and EntityName carry no Required attribute, so the form validates without
    /// them.
    /// </summary>
    public string ApiBasicAuthTenantClientClientId { get; set; }
    public string EntityId { get; set; }
    public string EntityName { get; set; }
    /// <summary>
    /// Starts empty rather than null, so the view can list it directly.
    /// </summary>
    public List<string> ErrorList { get; set; } = new List<string>();
}
