using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Services.Journal;
using PelveTix.Base.Core.Services.PersonUser;
using Xunit;

namespace PelveTix.Tests.BaseCore;

public class JournalServiceTests
{
    [Fact]
    public async Task Entries_Add_Edit_Delete_List_OnlyByTheirAuthor()
    {
        using var db = new BaseCoreDb();
        using (var storage = db.NewContext())
        {
            // These persons link user ids to display names; the edit's
            // LatestModifiedByPersonDisplayName is read from them.
            storage.AddRange(new BasePerson(BaseCoreDb.TenantId) { PersonId = "P1", UserId = "USER_1", DisplayName = "Ada" },
                new BasePerson(BaseCoreDb.TenantId) { PersonId = "P2", UserId = "USER_2", DisplayName = "Bob" });
            storage.SaveChanges();
        }
        var context = db.NewContext();
        // Both services share one context.
        var service = new JournalService(context, new PersonUserService(context));

        // A journal is returned, with a JournalId to add to, before any entry exists.
        var journal = await service.GetJournalAsync("ORDER_1", "Order", 20, null, BaseCoreDb.TenantId, "USER_1");
        var entry = await service.AddJournalEntryAsync(journal.JournalId, "Called the customer", BaseCoreDb.TenantId, "USER_1");
        Assert.Equal("Ada", (await service.EditJournalEntryAsync(entry.JournalEntryId, "Called the customer twice", BaseCoreDb.TenantId, "USER_1")).LatestModifiedByPersonDisplayName);

        // Another user sees the entry but with CanEdit false. Their edit throws, and their delete
        // returns false.
        var listed = Assert.Single((await service.GetJournalAsync("ORDER_1", "Order", 20, null, BaseCoreDb.TenantId, "USER_2")).JournalEntries);
        Assert.Equal(("Called the customer twice", false), (listed.MarkdownContent, listed.CanEdit));
        await Assert.ThrowsAnyAsync<Exception>(() => service.EditJournalEntryAsync(entry.JournalEntryId, "Not mine", BaseCoreDb.TenantId, "USER_2"));
        Assert.False(await service.DeleteJournalEntryAsync(entry.JournalEntryId, BaseCoreDb.TenantId, "USER_2"));

        Assert.True(await service.DeleteJournalEntryAsync(entry.JournalEntryId, BaseCoreDb.TenantId, "USER_1"));
        Assert.Empty((await service.GetJournalAsync("ORDER_1", "Order", 20, null, BaseCoreDb.TenantId, "USER_1")).JournalEntries);
    }
}
