using PelveTix.Auth.Client.Types.FileStorage;
using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Services.FileItems;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models.FileItem;
using PelveTix.Shared.Core.Types;
using Xunit;

namespace PelveTix.Tests.BaseCore;

public class FileItemServiceTests
{
    private static FileItemAddModel Picture(string entityId) => new(BaseCoreDb.TenantId)
    {
        EntityId = entityId, RequestId = "REQ_1", FileStorageType = FileStorageType.Public, FileCategoryType = FileCategoryType.Image,
        FileMetaItems = [new FileMetaItemModel { FileUrl = "/files/a.png", FileMimeType = "image/png", FileContentSizeInBytes = 10, IsOriginal = true, Width = 4, Height = 3 }]
    };

    [Fact]
    public async Task Items_Add_Delete_ListByEntityAndRequest_AndRequiredEntityId()
    {
        using var db = new BaseCoreDb();
        var service = new FileItemService(db.NewContext(), new UtcDateTimeProvider(), db.IdHelper());

        var added = await service.AddAsync(Picture("PERSON_1"));
        Assert.True(added.StatusOk);
        var item = Assert.Single(service.GetByEntityId(BaseCoreDb.TenantId, "PERSON_1", null));
        // Lookup by request id takes no tenant and finds the same item.
        Assert.Equal(added.EntityId, Assert.Single(service.GetByRequestId("REQ_1")).FileItemId);
        Assert.Equal((4, 3), (item.FileMetaItems.Single().Width, item.FileMetaItems.Single().Height));

        // An empty EntityId is reported by its error key in FriendlyErrorMessages.
        Assert.Contains(ErrorKeys.FileEntityItemEntityIdRequired, (await service.AddAsync(Picture(""))).FriendlyErrorMessages);

        Assert.True((await service.DeleteAsync(added.EntityId)).StatusOk);
        Assert.Empty(service.GetByEntityId(BaseCoreDb.TenantId, "PERSON_1", null));
        // Deleting the same id a second time reports failure instead of throwing.
        Assert.False((await service.DeleteAsync(added.EntityId)).StatusOk);
    }
}
