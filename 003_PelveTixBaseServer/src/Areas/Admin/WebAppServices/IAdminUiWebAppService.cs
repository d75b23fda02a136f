/*
 * Declares the admin layout view models a service must supply (sidenav, footer and topbar), each
 * built from the user and the tenant.
 */
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using System.Security.Claims;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public interface IAdminUiWebAppService
{
    SidenavViewModel GetSidenavViewModel(ClaimsPrincipal user, string tenantId);
    FooterViewModel GetFooterViewModel(ClaimsPrincipal user, string tenantId);
    TopbarViewModel GetTopbarViewModel(ClaimsPrincipal user, string tenantId, string? returnUrl);

    /// <summary>
    /// The default implementation builds the whole footer model only to read its partial
    /// translation JSON.
    /// </summary>
    string? GetPartialTranslationAreaJson(ClaimsPrincipal user, string tenantId)
        => GetFooterViewModel(user, tenantId).PartialTranslationAreaJson;
}
