/*
 * Holds a provider's display name and its authentication scheme.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels;

public class ExternalProvider
{
    public string DisplayName { get; set; }
    public string AuthenticationScheme { get; set; }
}
