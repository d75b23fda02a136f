using Microsoft.EntityFrameworkCore;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Services.CustomFields;
using PelveTix.Base.Core.Services.Person;
using PelveTix.Base.Core.Services;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.BasePerson;
using PelveTix.Shared.Core.Types;
using Xunit;

namespace PelveTix.Tests.BaseCore;

public class BasePersonServiceTests
{
    [Fact]
    public async Task Add_Edit_Delete_List_AndRequiredFirstName()
    {
        using var db = new BaseCoreDb();
        var storage = db.NewContext();
        // The person service and the custom field value service share one context. Transaction
        // handlers open their own, which works because transactions are deferred.
        var service = new BasePersonService(storage, new CustomFieldValueService(storage, db.IdHelper()), new UtcDateTimeProvider(),
            db.TransactionHandlers(), new BaseDbFactory(db.Options), new SharedIdHelper(new FriendlyIdCounterService(db.NewContext())));

        var added = await service.AddAsync(new BasePersonAddModel { DisplayName = "Ada L.", FirstName = "Ada", LastName = "Lovelace", SourceType = DataEntrySourceDefinition.User }, BaseCoreDb.TenantId);
        Assert.True(added.IsValid);
        Assert.Equal("Ada L.", Assert.Single(await service.GetListAsync(BaseCoreDb.TenantId)).DisplayName);

        var edit = await service.GetUserEnteredForEditAsync(added.EntityId, BaseCoreDb.TenantId);
        edit!.Email = "ada@example.com";
        Assert.True((await service.UpdateUserEnteredAsync(edit, BaseCoreDb.TenantId)).IsValid);
        Assert.Equal("ada@example.com", (await service.GetDetailsAsync(added.EntityId, BaseCoreDb.TenantId)).Email);

        var noFirstName = await service.AddAsync(new BasePersonAddModel { DisplayName = "Nobody", LastName = "X", SourceType = DataEntrySourceDefinition.User }, BaseCoreDb.TenantId);
        // A missing FirstName comes back in Errors; it is not thrown.
        Assert.Contains("FirstName is missing", noFirstName.Errors);

        Assert.True((await service.DeleteUserEnteredAsync(added.EntityId, BaseCoreDb.TenantId)).IsValid);
        // A deleted person no longer appears in the list.
        Assert.Empty(await service.GetListAsync(BaseCoreDb.TenantId));
    }

    [Fact]
    public async Task Add_OfATakenPersonId_ThrowsTheSaveError()
    {
        using var db = new BaseCoreDb();
        // Each Add builds new contexts, so the second Add cannot see the first person as tracked.
        // The clash only shows up when the save reaches the database.
        Task<ServerResponse> Add(string friendlyId)
        {
            var storage = db.NewContext();
            return new BasePersonService(storage, new CustomFieldValueService(storage, db.IdHelper()), new UtcDateTimeProvider(),
                    db.TransactionHandlers(), new BaseDbFactory(db.Options), new SharedIdHelper(new FriendlyIdCounterService(db.NewContext())))
                .AddAsync(new BasePersonAddModel { PersonId = "PERSON_1", FriendlyId = friendlyId, DisplayName = "Ada L.", FirstName = "Ada", LastName = "Lovelace", SourceType = DataEntrySourceDefinition.User }, BaseCoreDb.TenantId);
        }

        Assert.True((await Add("1")).IsValid);
        // The same PersonId with another FriendlyId fails as a DbUpdateException from the save,
        // not as a validation error.
        await Assert.ThrowsAsync<DbUpdateException>(() => Add("2"));
    }
}
