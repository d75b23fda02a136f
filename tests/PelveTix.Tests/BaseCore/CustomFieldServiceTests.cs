using PelveTix.Auth.Contract.Types;
using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Services.CustomFields;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models.CustomField;
using Xunit;

namespace PelveTix.Tests.BaseCore;

public class CustomFieldServiceTests
{
    private const string Entity = "TEST_Base_CustomFieldDefinition_Person";

    /// <summary>
    /// A field can only be added to an entity that is registered first. The entity's name "Person"
    /// is what comes back as CustomFieldEntityName.
    /// </summary>
    private static CustomFieldService FieldsOfPersonEntity(BaseCoreDb db)
    {
        new CustomFieldEntityService(db.NewContext()).Add(new AddCustomFieldEntityModel { CustomFieldEntityId = Entity, Name = "Person" });
        return new CustomFieldService(db.NewContext());
    }

    [Fact]
    public void Add_Edit_Delete_List_AndRequiredTitle()
    {
        using var db = new BaseCoreDb();
        var service = FieldsOfPersonEntity(db);

        // Add returns the new field's id in Data.
        var id = service.Add(new AddCustomFieldModel { CustomFieldEntityId = Entity, Title = "Shoe size", DataType = CustomFieldDataType.Int }, BaseCoreDb.TenantId).Data;
        service.Update(new UpdateCustomFieldModel { CustomFieldId = id, CustomFieldEntityId = Entity, Title = "Shoe size (EU)", DataType = CustomFieldDataType.Int }, BaseCoreDb.TenantId);
        var field = Assert.Single(service.GetCustomFieldsByEntity(Entity, BaseCoreDb.TenantId));
        Assert.Equal(("Shoe size (EU)", "Person"), (field.Title, field.CustomFieldEntityName));

        // An empty title throws with the error key; the missing DataType never matters here.
        var noTitle = Assert.Throws<CustomValidationException>(() => service.Add(new AddCustomFieldModel { CustomFieldEntityId = Entity, Title = "" }, BaseCoreDb.TenantId));
        Assert.Contains(ErrorKeys.CustomFieldTitleRequired, noTitle.ErrorKeys);

        Assert.True(service.Delete(id, BaseCoreDb.TenantId));
        Assert.Empty(service.GetCustomFieldsByEntity(Entity, BaseCoreDb.TenantId));
    }

    [Fact]
    public async Task Values_AreStoredAndReadBackPerDataType()
    {
        using var db = new BaseCoreDb();
        var fields = FieldsOfPersonEntity(db);
        // One field per data type, each titled with the enum name. The results below are keyed by
        // DataType, so every type must occur once.
        string Field(CustomFieldDataType type) => fields.Add(new AddCustomFieldModel { CustomFieldEntityId = Entity, Title = type.ToString(), DataType = type }, BaseCoreDb.TenantId).Data;
        // This date has an unspecified Kind and a leap day; the round trip must keep it unchanged.
        var date = new DateTime(2024, 2, 29, 13, 45, 0);
        var values = new List<AddCustomFieldValueModel>
        {
            new() { CustomFieldId = Field(CustomFieldDataType.String), DataType = CustomFieldDataType.String, StringValue = "blue" },
            new() { CustomFieldId = Field(CustomFieldDataType.Int), DataType = CustomFieldDataType.Int, IntValue = 42 },
            new() { CustomFieldId = Field(CustomFieldDataType.Decimal), DataType = CustomFieldDataType.Decimal, DecimalValue = 3.25m },
            new() { CustomFieldId = Field(CustomFieldDataType.Bool), DataType = CustomFieldDataType.Bool, BoolValue = true },
            new() { CustomFieldId = Field(CustomFieldDataType.DateTime), DataType = CustomFieldDataType.DateTime, DateTimeValue = date },
            new() { CustomFieldId = Field(CustomFieldDataType.Time), DataType = CustomFieldDataType.Time, TimeSpanValue = "01:30:00" },
        };
        var service = new CustomFieldValueService(db.NewContext(), db.IdHelper());

        await service.AddValuesForEntityAsync(values, "PERSON_1", BaseCoreDb.TenantId);

        // Reading through a fresh context makes the values come from the database, not from the
        // writer's tracked entities.
        var stored = (await new CustomFieldValueService(db.NewContext(), db.IdHelper()).GetCustomFieldValuesAsync("PERSON_1", BaseCoreDb.TenantId))
            .ToDictionary(x => x.DataType);
        Assert.Equal("blue", stored[CustomFieldDataType.String].StringValue);
        Assert.Equal(42, stored[CustomFieldDataType.Int].IntValue);
        Assert.Equal(3.25m, stored[CustomFieldDataType.Decimal].DecimalValue);
        Assert.True(stored[CustomFieldDataType.Bool].BoolValue);
        Assert.Equal(date, stored[CustomFieldDataType.DateTime].DateTimeValue);
        Assert.Equal(TimeSpan.FromMinutes(90), stored[CustomFieldDataType.Time].TimeSpanValue);

        // Text forms: 42 gives "42", true gives "True", and the time keeps "01:30:00". The decimal
        // text is not checked.
        var asText = (await service.GetCustomFieldsWithStringValuesAsync(Entity, BaseCoreDb.TenantId)).ToDictionary(x => x.DataType, x => x.Value);
        Assert.Equal(("blue", "42", "True", "01:30:00"), (asText[CustomFieldDataType.String], asText[CustomFieldDataType.Int], asText[CustomFieldDataType.Bool], asText[CustomFieldDataType.Time]));
        // The date text is compared after parsing, so the test does not pin a date format.
        Assert.Equal(date, DateTime.Parse(asText[CustomFieldDataType.DateTime]!));
    }

    [Fact]
    public async Task AddedValue_KeepsItsTimeSpan()
    {
        using var db = new BaseCoreDb();
        var fieldId = FieldsOfPersonEntity(db).Add(new AddCustomFieldModel { CustomFieldEntityId = Entity, Title = "Start", DataType = CustomFieldDataType.Time }, BaseCoreDb.TenantId).Data;

        // The single-value AddAsync path must keep the TimeSpan too, apart from
        // AddValuesForEntityAsync.
        await new CustomFieldValueService(db.NewContext(), db.IdHelper()).AddAsync(new AddCustomFieldValueModel { CustomFieldId = fieldId, EntityId = "PERSON_1", DataType = CustomFieldDataType.Time, TimeSpanValue = "01:30:00" }, BaseCoreDb.TenantId);

        var stored = await new CustomFieldValueService(db.NewContext(), db.IdHelper()).GetCustomFieldValuesAsync("PERSON_1", BaseCoreDb.TenantId);
        Assert.Equal(TimeSpan.FromMinutes(90), Assert.Single(stored).TimeSpanValue);
    }
}
