using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Services.EmailQueue;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models.EmailQueue;
using PelveTix.Shared.Core.Types;
using Xunit;

namespace PelveTix.Tests.BaseCore;

public class EmailQueueServiceTests
{
    private static EmailQueueModel Mail(string subject) => new(BaseCoreDb.TenantId)
    {
        From = "sender@example.com", To = "receiver@example.com", Subject = subject, Message = "Hello"
    };

    [Fact]
    public void Add_Edit_Delete_List_AndRequiredTo()
    {
        using var db = new BaseCoreDb();
        var service = new EmailQueueService(db.NewContext(), new UtcDateTimeProvider(), db.IdHelper());

        var added = service.Add(Mail("First"));
        Assert.True(added.IsValid);
        Assert.StartsWith("TEST_Base_EmailQueue_", added.EntityId);

        var edit = Mail("Changed");
        edit.EmailQueueId = added.EntityId;
        Assert.True(service.Edit(edit).IsValid);
        Assert.Equal("Changed", Assert.Single(service.GetAll(0, 0, SortType.Asc, BaseCoreDb.TenantId).Data).Subject);

        var noTo = Mail("No receiver");
        noTo.To = "";
        Assert.Contains(ErrorKeys.EmailQueueToRequired, service.Add(noTo).Errors);

        Assert.True(service.Delete(added.EntityId));
        Assert.Empty(service.GetAll(0, 0, SortType.Asc, BaseCoreDb.TenantId).Data);
    }

    [Fact]
    public void Edit_WithoutAnAttachmentList_RemovesTheStoredAttachments()
    {
        using var db = new BaseCoreDb();
        var service = new EmailQueueService(db.NewContext(), new UtcDateTimeProvider(), db.IdHelper());
        var mail = Mail("With file");
        mail.EmailQueueFiles.Add(new EmailQueueFileModel { FileName = "a.txt", FileExtension = ".txt", ContentType = "text/plain", Content = [1, 2] });
        var id = service.Add(mail).EntityId;

        var edit = Mail("Without files");
        edit.EmailQueueId = id;
        edit.EmailQueueFiles = null;

        Assert.True(service.Edit(edit).IsValid);
        Assert.Empty(db.NewContext().EmailQueueFiles);
    }

    [Fact]
    public void FailedTries_LeaveTheQueueAtTheLimit_SentAndResetChangeTheState()
    {
        using var db = new BaseCoreDb();
        var service = new EmailQueueService(db.NewContext(), new UtcDateTimeProvider(), db.IdHelper());
        var id = service.Add(Mail("Retry")).EntityId;

        service.UpdateRetryCount(id);
        service.UpdateLatestException(id, "smtp down");
        var queued = Assert.Single(service.GetQueuedEmailsThatAreNotSent(2));
        Assert.Equal(1, queued.Tries);
        Assert.NotNull(queued.LastTriedSendDateUtc);
        Assert.Equal("smtp down", queued.LatestException);

        service.UpdateRetryCount(id);
        Assert.Empty(service.GetQueuedEmailsThatAreNotSent(2));

        service.ResetAllQueuedEmailErrors(2);
        Assert.Equal(0, Assert.Single(service.GetQueuedEmailsThatAreNotSent(2)).Tries);

        service.FlagQueuedEmailAsSent(id);
        Assert.Empty(service.GetQueuedEmailsThatAreNotSent(5));
        Assert.NotNull(Assert.Single(service.GetAll(0, 0, SortType.Desc, BaseCoreDb.TenantId).Data).SentDateUtc);

        service.ResetQueuedEmail(id);
        Assert.Single(service.GetQueuedEmailsThatAreNotSent(5));
    }
}
