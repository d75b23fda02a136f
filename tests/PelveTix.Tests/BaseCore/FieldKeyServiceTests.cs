using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Services;
using PelveTix.Base.Core.Services.FieldKey;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models.FieldKey;
using PelveTix.Shared.Core.Types;
using Xunit;

namespace PelveTix.Tests.BaseCore;

public class FieldKeyServiceTests
{
    [Fact]
    public async Task Keys_Add_Edit_Delete_List_AndRequiredName()
    {
        using var db = new BaseCoreDb();
        var service = new FieldKeyService(db.NewContext(), new UtcDateTimeProvider(), db.TransactionHandlers(), new BaseDbFactory(db.Options),
            new SharedIdHelper(new FriendlyIdCounterService(db.NewContext())));
        FieldKeyAddModel Key(string name) => new() { FieldKeyName = name, EntitySourceName = "Person", FieldKeyType = FieldKeyType.ExportTemplatePropertyPath, TenantId = BaseCoreDb.TenantId };
        // Only rows without DeletedUtc count, on a fresh context, so this check holds whether
        // Delete removes the row or marks it.
        string[] LiveNames() => db.NewContext().FieldKeys.Where(x => x.DeletedUtc == null).Select(x => x.FieldKeyName!).ToArray();

        var added = await service.AddAsync(Key("Person.Name"), BaseCoreDb.TenantId);
        Assert.True(added.IsValid);
        var edit = new FieldKeyUpdateModel { FieldKeyId = added.EntityId, FieldKeyName = "Person.FullName", EntitySourceName = "Person", FieldKeyType = FieldKeyType.ExportTemplatePropertyPath, TenantId = BaseCoreDb.TenantId };
        Assert.True((await service.UpdateAsync(edit, BaseCoreDb.TenantId)).IsValid);
        // The update renames the key in place, leaving exactly one live key.
        Assert.Equal(["Person.FullName"], LiveNames());

        // An empty FieldKeyName comes back in Errors; it is not thrown.
        Assert.Contains("FieldKeyName is missing", (await service.AddAsync(Key(""), BaseCoreDb.TenantId)).Errors);

        Assert.True((await service.DeleteAsync(added.EntityId, BaseCoreDb.TenantId)).IsValid);
        Assert.Empty(LiveNames());
    }
}
