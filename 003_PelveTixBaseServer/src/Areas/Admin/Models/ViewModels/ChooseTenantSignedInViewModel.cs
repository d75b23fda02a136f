using System.Collections.Generic;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels;

/// <summary>
/// The tenant chooser shown to a signed-in user with several (or no resolvable) tenants.
/// </summary>
public class ChooseTenantSignedInViewModel
{
    public string UserDisplayName { get; set; }
    public List<TenantLocalViewModelModel> Tenants { get; set; } = new List<TenantLocalViewModelModel>();
    public string ReturnUrl { get; set; }

    /// <summary>
    /// One tenant of the user's "tid" claims; an inactive tenant cannot be chosen.
    /// </summary>
    public class TenantLocalViewModelModel
    {
        public string TenantId { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
    }
}
