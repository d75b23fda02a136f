/*
 * Carries a tenant id and name.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels;

public class TenantNotActiveViewModel
{
    public string TenantId { get; set; }
    public string Name { get; set; }
}
