using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.SignalR;
using PelveTix.Base.Core.Services.Journal;
using PelveTix.Base.Server.Hubs;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Controllers;

/// <summary>
/// JSON actions behind the journal view component (JournalModule): paging, adding, editing and
/// deleting entries as the signed-in user in the active tenant. Each change is announced to the
/// journal's group on /journalHub.
/// </summary>
[Authorize(Policy = "PelveTix_Base_Policy_Journal")]
[Area("Admin")]
public class JournalController : Controller
{
    private readonly IJournalService _journalService;
    private readonly IHubContext<JournalHub> _journalHubContext;
    private readonly ILogger<JournalController> _logger;

    public JournalController(IJournalService journalService, IHubContext<JournalHub> journalHubContext, ILogger<JournalController> logger)
    {
        _journalService = journalService;
        _journalHubContext = journalHubContext;
        _logger = logger;
    }

    /// <summary>
    /// The newest pageSize entries, or those created before lastLoadedUtc.
    /// </summary>
    [HttpGet]
    public Task<IActionResult> Entries(string journalId, int pageSize, DateTime? lastLoadedUtc)
    {
        return RunAsync(null, async (tenantId, userId) =>
            await _journalService.LoadMoreJournalEntriesAsync(journalId, pageSize, lastLoadedUtc, tenantId, userId));
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public Task<IActionResult> Add(string journalId, string markdownContent)
    {
        return RunAsync(journalId, async (tenantId, userId) =>
            await _journalService.AddJournalEntryAsync(journalId, markdownContent, tenantId, userId));
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public Task<IActionResult> Edit(string journalId, string journalEntryId, string markdownContent)
    {
        return RunAsync(journalId, async (tenantId, userId) =>
            await _journalService.EditJournalEntryAsync(journalEntryId, markdownContent, tenantId, userId));
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public Task<IActionResult> Delete(string journalId, string journalEntryId)
    {
        return RunAsync(journalId, async (tenantId, userId) =>
            new { isSuccess = await _journalService.DeleteJournalEntryAsync(journalEntryId, tenantId, userId) });
    }

    /// <summary>
    /// Runs one service call and answers its result as JSON, or 400 with the service's message.
    /// After a change (changedJournalId set) the journal's hub group is told to reload.
    /// </summary>
    private async Task<IActionResult> RunAsync(string? changedJournalId, Func<string, string, Task<object>> action)
    {
        object result;
        try
        {
            result = await action(HttpContext.GetActiveTenantIdCookie(), User.UserId()!);
        }
        catch (Exception exc)
        {
            _logger.LogError(exc, "Journal request failed");
            return BadRequest(exc.Message);
        }

        if (changedJournalId != null)
        {
            await _journalHubContext.Clients.Group(changedJournalId).SendAsync("JournalChanged", changedJournalId);
        }

        return Json(result);
    }
}
