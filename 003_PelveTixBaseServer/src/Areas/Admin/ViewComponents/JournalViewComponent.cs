using Microsoft.AspNetCore.Mvc;
using PelveTix.Base.Core.Services.Journal;
using PelveTix.Base.Server.Authorization;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.ViewComponents;

/// <summary>
/// Renders the journal of one record (entity id and type) for the signed-in user in the active
/// tenant, or, when embedded, for the embedded user in its tenant; the journal is created on first
/// view.
/// </summary>
public class JournalViewComponent : ViewComponent
{
    private readonly IJournalService _journalService;
    private readonly AuthEmbeddedUserManager _authEmbeddedUserManager;

    public JournalViewComponent(IJournalService journalService, AuthEmbeddedUserManager authEmbeddedUserManager)
    {
        _journalService = journalService;
        _authEmbeddedUserManager = authEmbeddedUserManager;
    }

    /// <summary>
    /// Shows the newest pageSize entries; a non-empty heading replaces the service's own. An
    /// embedded user model must pass validation, as the file widgets' does, before its tenant and
    /// user are used instead of the cookie's.
    /// </summary>
    public async Task<IViewComponentResult> InvokeAsync(string entityId, string type, int pageSize, string? heading = null, AuthSharedEmbeddedUserModel? embeddedUser = null)
    {
        var tenantId = HttpContext.GetActiveTenantIdCookie();
        var userId = UserClaimsPrincipal.UserId()!;
        if (embeddedUser != null)
        {
            var verifyResult = _authEmbeddedUserManager.Validate(embeddedUser, null);
            if (!verifyResult.Success)
            {
                this.HttpContext.Response.StatusCode = 403;
                return this.Content("Unauthorized! " + verifyResult.Error);
            }

            tenantId = embeddedUser.TenantId;
            userId = embeddedUser.UserId;
        }

        var model = await _journalService.GetJournalAsync(entityId, type, pageSize, null, tenantId, userId);
        if (!string.IsNullOrEmpty(heading))
        {
            model.Heading = heading;
        }

        return View("~/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml", model);
    }
}
