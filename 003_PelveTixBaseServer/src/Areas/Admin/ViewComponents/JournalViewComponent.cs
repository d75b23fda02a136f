using Microsoft.AspNetCore.Mvc;
using PelveTix.Base.Core.Services.Journal;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.ViewComponents;

/// <summary>
/// Renders the journal of one record (entity id and type) for the signed-in user in the active
/// tenant; the journal is created on first view.
/// </summary>
public class JournalViewComponent : ViewComponent
{
    private readonly IJournalService _journalService;

    public JournalViewComponent(IJournalService journalService)
    {
        _journalService = journalService;
    }

    /// <summary>
    /// Shows the newest pageSize entries; a non-empty heading replaces the service's own.
    /// </summary>
    public async Task<IViewComponentResult> InvokeAsync(string entityId, string type, int pageSize, string? heading = null)
    {
        var model = await _journalService.GetJournalAsync(entityId, type, pageSize, null, HttpContext.GetActiveTenantIdCookie(), UserClaimsPrincipal.UserId()!);
        if (!string.IsNullOrEmpty(heading))
        {
            model.Heading = heading;
        }

        return View("~/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml", model);
    }
}
