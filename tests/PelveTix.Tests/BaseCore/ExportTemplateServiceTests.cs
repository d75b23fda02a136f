using Microsoft.Extensions.Logging.Abstractions;
using PelveTix.Base.Core.Services.ExportTemplate;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models.ExportTemplate;
using Xunit;

namespace PelveTix.Tests.BaseCore;

public class ExportTemplateServiceTests
{
    [Fact]
    public void Save_Edit_Delete_List_AndRequiredName()
    {
        using var db = new BaseCoreDb();
        var service = new ExportTemplateService(db.NewContext(), new UtcDateTimeProvider(), NullLogger<ExportTemplateService>.Instance);
        // The helper reads on its own context, separate from the service's.
        var helper = new ExportTemplateHelper(db.NewContext());
        var model = new ExportTemplateSaveModel { EntityId = "TestEntityId", Name = "Names", PropertiesJson = "[\"1\"]" };

        Assert.True(service.Save(model, BaseCoreDb.TenantId).IsValid);
        var saved = Assert.Single(helper.GetExportTemplateByServiceTemplateId(model.EntityId, BaseCoreDb.TenantId));

        // Saving with an ExportTemplateId updates that template; saving without one adds a new
        // one.
        model.ExportTemplateId = saved.ExportTemplateId;
        model.Description = "All names";
        Assert.True(service.Save(model, BaseCoreDb.TenantId).IsValid);
        // A new helper reads the row from the database rather than from the first helper's tracked
        // copy.
        Assert.Equal("All names", new ExportTemplateHelper(db.NewContext()).GetExportTemplateById(saved.ExportTemplateId).Description);

        // An empty name is reported in Errors; it is not thrown.
        Assert.Contains("Name is required", service.Save(new ExportTemplateSaveModel { EntityId = model.EntityId, Name = "" }, BaseCoreDb.TenantId).Errors);

        Assert.True(service.Delete(saved.ExportTemplateId, BaseCoreDb.TenantId).IsValid);
        Assert.Empty(new ExportTemplateHelper(db.NewContext()).GetExportTemplateByServiceTemplateId(model.EntityId, BaseCoreDb.TenantId));
    }
}
