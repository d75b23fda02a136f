using PelveTix.Base.Core.Services;
using PelveTix.Base.Core.Services.EmailQueue;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Email;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Custom.Core.Helpers;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models.EmailQueue;
using Xunit;

namespace PelveTix.Tests.BaseServer.Admin;

/// <summary>
/// The email queue pages, each scoped to the active tenant.
/// </summary>
public class EmailQueueAdminTests
{
    private const string Acme = "AC_PelveTix_Tenant_Acme";
    private const string Beta = "BE_PelveTix_Tenant_Beta";

    private static EmailAddOrEditViewModel Mail(string subject) =>
        new() { From = "sender@example.com", To = "receiver@example.com", Subject = subject, Body = "<p>Hello</p>" };

    private static EmailQueueFileModel File(string name) =>
        new() { FileName = name, FileExtension = ".txt", ContentType = "text/plain", Content = [1] };

    [Fact]
    public async Task QueueList_CountsStatesAndActsOnlyWithinTheTenant()
    {
        using var db = new AdminDb();
        var storage = db.NewContext();
        var queue = new EmailQueueService(storage, new UtcDateTimeProvider(), new BaseIdHelper(new FriendlyIdCounterService(db.NewContext())));
        // With a retry count of 2, two retries make a mail an error and one retry makes it a
        // warning. The list below passes the same 2.
        var service = new EmailWebAppService(storage, queue, new EmailSettings { EmailSendQueuedEmailRetryCount = 2 }, null!);

        var ids = new List<string>();
        foreach (var subject in new[] { "Failed", "Retried", "Sent", "Waiting" })
        {
            var response = await service.SaveAddAsync(Mail(subject), Acme, [File("a.txt")]);
            Assert.True(response.IsValid);
            ids.Add(response.EntityId);
        }
        // The Beta mail gets two retries as well, so it is a failed mail of another tenant that
        // the Acme reset must leave alone.
        var other = (await service.SaveAddAsync(Mail("Other tenant"), Beta, [])).EntityId;
        queue.UpdateRetryCount(ids[0]);
        queue.UpdateRetryCount(ids[0]);
        queue.UpdateRetryCount(ids[1]);
        queue.FlagQueuedEmailAsSent(ids[2]);
        queue.UpdateRetryCount(other);
        queue.UpdateRetryCount(other);

        // Worked counts: 4 Acme mails, of which "Waiting" is pending, "Retried" (1 retry) is a
        // warning, "Failed" (2 retries) is an error and "Sent" is sent. The Beta mail is not
        // counted.
        var list = await service.GetQueueListViewModelAsync(Acme, 2);
        Assert.Equal((4, 1, 1, 1, 1), (list.TotalQueueCount, list.PendingQueueCount, list.WarningQueueCount, list.ErrorQueueCount, list.SentQueueCount));
        // All four mails are created in one run, so the trend has a single point of 4, which is
        // also the peak.
        Assert.Equal(4, Assert.Single(list.EmailCreationTrendPoints).Count);
        Assert.Equal(4, list.EmailCreationTrendPeakCount);

        // Resetting errors reaches the tenant's failed mail only.
        await service.ResetAllQueuedEmailErrorsAsync(Acme);
        Assert.Equal(0, (await service.GetQueueListViewModelAsync(Acme, 2)).ErrorQueueCount);
        Assert.Equal(1, (await service.GetQueueListViewModelAsync(Beta, 2)).ErrorQueueCount);

        // Acting on another tenant's mail returns false rather than throwing, and the edit view of
        // another tenant's mail is null.
        Assert.False(await service.DeleteQueueItemAsync(other, Acme));
        Assert.False(await service.ResetQueuedEmailAsync(other, Acme));
        Assert.Null(await service.GetEditViewModelAsync(ids[3], Beta));

        var edit = await service.GetEditViewModelAsync(ids[3], Acme);
        Assert.Equal("a.txt", Assert.Single(edit!.ExistingEmailAttachments).FileName);
        Assert.True(await service.DeleteQueueItemAsync(ids[3], Acme));
        // Deleting one of the four Acme mails leaves a total of 3.
        Assert.Equal(3, (await service.GetQueueListViewModelAsync(Acme, 2)).TotalQueueCount);
    }

    [Fact]
    public async Task Edit_KeepsTheCheckedAttachmentsAndAddsNewOnes()
    {
        using var db = new AdminDb();
        var storage = db.NewContext();
        var queue = new EmailQueueService(storage, new UtcDateTimeProvider(), new BaseIdHelper(new FriendlyIdCounterService(db.NewContext())));
        var service = new EmailWebAppService(storage, queue, new EmailSettings(), null!);
        var id = (await service.SaveAddAsync(Mail("Files"), Acme, [File("keep.txt"), File("drop.txt")])).EntityId;

        var model = (await service.GetEditViewModelAsync(id, Acme))!;
        model.Subject = "Files changed";
        // Only the listed ids are kept, so leaving out drop.txt removes it from the mail.
        model.ExistingEmailAttachmentIds = model.ExistingEmailAttachments.Where(x => x.FileName == "keep.txt").Select(x => x.EmailQueueFileId).ToList();
        Assert.True((await service.SaveEditAsync(model, Acme, [File("new.txt")])).IsValid);
        // The same model saved under Beta is refused, so the Acme edit above stays as it was.
        Assert.False((await service.SaveEditAsync(model, Beta, [])).IsValid);

        var edited = (await service.GetEditViewModelAsync(id, Acme))!;
        Assert.Equal("Files changed", edited.Subject);
        // The attachments are sorted first, since their order is not part of what is checked.
        Assert.Equal(["keep.txt", "new.txt"], edited.ExistingEmailAttachments.Select(x => x.FileName).Order());
    }
}
