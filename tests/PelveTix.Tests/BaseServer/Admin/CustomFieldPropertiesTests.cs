using System.Text.Json;
using PelveTix.Auth.Contract.Types;
using PelveTix.Base.Core.Data.Base.Entities;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Services.CustomFields;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.CustomField;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Core.Definitions.CustomFieldDefinitions.BaseClasses;
using PelveTix.Shared.Core.Models.CustomField;
using SortType = PelveTix.Shared.Core.Types.SortType;
using Xunit;

namespace PelveTix.Tests.BaseServer.Admin;

/// <summary>
/// The custom field properties form saves a field and shows it again for editing; the custom field
/// list sorts by creation time, and adding a field gives back its id.
/// </summary>
public class CustomFieldPropertiesTests
{
    [Fact]
    public void SavedField_ComesBackWithItsReadOnlyFlagAndAdditionalSettings()
    {
        using var db = new AdminDb();
        using (var context = db.NewContext())
        {
            context.Add(new CustomFieldEntity { CustomFieldEntityId = "E1", Name = "Person" });
            context.SaveChanges();
        }
        var fields = new CustomFieldService(db.NewContext());
        var properties = new CustomFieldDynamicPropertiesWebAppService(fields, null!, null!);
        var dto = new CustomFieldPropertiesDto
        {
            CustomFieldEntityId = "E1", Title = "Shoe size", TabName = "General", IsReadOnly = true,
            DataTypeString = ((int)CustomFieldDataType.Text).ToString(), FieldTypeString = ((int)CustomFieldType.Input).ToString()
        };
        dto.AdditionalProperties["SortOrder"] = JsonDocument.Parse("\"2,5\"").RootElement;

        var id = fields.Add(properties.CreateSaveModel(dto).SaveModel!, "T1").EntityId;
        var settings = properties.BuildViewModel(new CustomFieldPropertiesParams { CustomFieldId = id }).CustomFieldSettingWithValues;

        Assert.Equal(true, settings.Single(x => x.Key == MandatoryBaseFlagClass.ReadOnly.Key).Value);
        Assert.Equal(2.5M, settings.Single(x => x.Key == MandatoryBaseClass.SortOrder.Key).Value);
    }

    [Fact]
    public void MissingTitleOrEntity_IsRefusedBeforeSaving()
    {
        var properties = new CustomFieldDynamicPropertiesWebAppService(null!, null!, null!);

        Assert.Equal(CustomFieldDynamicPropertiesWebAppService.SaveModelError_MissingRequiredFields,
            properties.CreateSaveModel(new CustomFieldPropertiesDto { CustomFieldEntityId = "E1", TabName = "General" }).ErrorMessage);
        Assert.Equal(CustomFieldDynamicPropertiesWebAppService.SaveModelError_MissingCustomFieldEntityId,
            properties.CreateSaveModel(new CustomFieldPropertiesDto { Title = "Size", TabName = "General" }).ErrorMessage);
    }

    [Fact]
    public void NewestAndOldest_ListTheFieldsByCreationTime()
    {
        using var db = new AdminDb();
        using (var context = db.NewContext())
        {
            context.Add(new CustomFieldEntity { CustomFieldEntityId = "E1", Name = "Person" });
            foreach (var (id, day) in new[] { ("CF_OLD", 1), ("CF_NEW", 3), ("CF_MID", 2) })
                context.Add(new CustomField("T1") { CustomFieldId = id, CustomFieldEntityId = "E1", Title = id, TabName = "General", CreatedUtc = new DateTime(2024, 1, day) });
            context.SaveChanges();
        }
        var service = new CustomFieldWebAppService(db.NewContext(), null!, null!, null!, null!);

        Assert.Equal(new[] { "CF_NEW", "CF_MID" }, service.GetAll(0, 2, SortType.Newest, "E1", "T1").Data.Select(x => x.CustomFieldId));
        Assert.Equal(new[] { "CF_OLD", "CF_MID" }, service.GetAll(0, 2, SortType.Oldest, "E1", "T1").Data.Select(x => x.CustomFieldId));
    }

    [Fact]
    public void AddedField_ComesBackWithItsId()
    {
        using var db = new AdminDb();
        using (var context = db.NewContext())
        {
            context.Add(new CustomFieldEntity { CustomFieldEntityId = "E1", Name = "Person" });
            context.SaveChanges();
        }
        var service = new CustomFieldWebAppService(db.NewContext(), new CustomFieldService(db.NewContext()), null!, null!, null!);

        var response = service.Add(new AddCustomFieldModel { CustomFieldEntityId = "E1", Title = "Shoe size", TabName = "General" }, "T1");

        Assert.True(response.IsValid);
        Assert.Equal("Shoe size", db.NewContext().CustomFields.Single(x => x.CustomFieldId == response.EntityId).Title);
    }
}
