using PelveTix.Base.Core.Data.Base.Entities;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using Xunit;

namespace PelveTix.Tests.BaseServer.Admin;

/// <summary>
/// A file's usage count comes from the tenant's custom field values that hold its address.
/// </summary>
public class FileUsageTests
{
    private const string Acme = "AC_PelveTix_Tenant_Acme";

    [Fact]
    public void FileUrls_InTheTenantsCustomFieldValues_AreItsDependencies()
    {
        using var db = new AdminDb();
        var storage = db.NewContext();
        storage.Add(new CustomFieldEntity { CustomFieldEntityId = "Entity", Name = "Entity" });
        // The field belongs to Acme. Value 4 below is Beta's and must not be counted.
        storage.Add(new CustomField(Acme) { CustomFieldId = "Url", CustomFieldEntityId = "Entity", Title = "Url", TabName = "Main" });
        var value = (string id, string tenant, string text) =>
            new CustomFieldValue(tenant) { CustomFieldValueId = id, CustomFieldId = "Url", EntityId = "e" + id, StringValue = text };
        storage.Add(value("1", Acme, "/Admin/FileStorage/GetFile?filePath=a.png&t=1"));
        storage.Add(value("2", Acme, "https://cdn.example.com/b.png"));
        // Text that is not an address is not a dependency.
        storage.Add(value("3", Acme, "plain text"));
        storage.Add(value("4", "BE_PelveTix_Tenant_Beta", "https://cdn.example.com/b.png"));
        storage.SaveChanges();

        var urls = new FileStorageDependencyWebAppService(storage).GetAllFileDependencies("https://host/", Acme).UrlItems;

        // Ordering by entity id ("e1", "e2") fixes the order for the comparison.
        Assert.Equal(["https://host/Admin/FileStorage/GetFile?filePath=a.png&t=1", "https://cdn.example.com/b.png"],
            urls.OrderBy(x => x.EntityId).Select(x => x.FullUrl));
    }
}
