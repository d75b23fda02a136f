using PelveTix.Auth.Contract.Types;
using PelveTix.Base.Core.Services;
using PelveTix.Base.Core.Services.CustomFields;
using PelveTix.Base.Server.Helpers.ExportEntities;
using PelveTix.Custom.Core.Helpers;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Models.Export;
using PelveTix.Tests.BaseServer.Admin;
using Xunit;

namespace PelveTix.Tests.BaseServer.Services;

/// <summary>
/// An export row's custom field cells, read from the stored values and formatted by type.
/// </summary>
public class ExportHelperTests
{
    /// <summary>
    /// The tenant every field and value in this test is stored under.
    /// </summary>
    private const string Acme = "AC_PelveTix_Tenant_Acme";

    [Fact]
    public async Task ExportCells_FormatTheSelectedFieldsValues_AndKeepAnEmptyCellForAMissingValue()
    {
        using var db = new AdminDb();
        new CustomFieldEntityService(db.NewContext()).Add(new AddCustomFieldEntityModel { CustomFieldEntityId = "E", Name = "Person" });
        var fields = new CustomFieldService(db.NewContext());
        string Field(CustomFieldDataType type) => fields.Add(new AddCustomFieldModel { CustomFieldEntityId = "E", Title = type.ToString(), DataType = type }, Acme).Data;
        // Field returns the new field's id. There is one field per data type, each titled with its
        // type's name.
        var (met, shoe, note) = (Field(CustomFieldDataType.DataTime), Field(CustomFieldDataType.Int), Field(CustomFieldDataType.Text));
        await new CustomFieldValueService(db.NewContext(), new BaseIdHelper(new FriendlyIdCounterService(db.NewContext()))).AddValuesForEntityAsync(
        [
            new() { CustomFieldId = met, DataType = CustomFieldDataType.DataTime, DateTimeValue = new DateTime(2024, 2, 29), TimeSpanValue = "13:45:00" },
            new() { CustomFieldId = shoe, DataType = CustomFieldDataType.Int, IntValue = 42 },
            new() { CustomFieldId = note, DataType = CustomFieldDataType.Text, StringValue = "not exported" },
        ], "P1", Acme);
        var helper = new ExportHelper(db.NewContext());
        // The third argument marks a property as chosen. Note is stored but not chosen, and
        // "missing" is chosen but has no stored value.
        var all = new List<GetExportPropertyModel> { new("name", "Name", true), new(met, "Met", true), new(shoe, "Shoe", true), new(note, "Note"), new("missing", "Missing", true) };

        var values = helper.GetCustomFieldValues(all, [new("name", "Name")]);
        var cells = new[] { met, shoe, "missing" }.Select(id => helper.GetExportTemplateItemModel(values, id)).Select(x => (x.Value, x.Type)).ToList();

        // Only met and shoe are both chosen and stored, so exactly two values come back.
        Assert.Equal(2, values.Count);
        // The date 2024-02-29 and the time "13:45:00" join into one cell, "2024-02-29 13:45",
        // without the seconds. The absent value still gets a cell: empty and typed String.
        Assert.Equal([("2024-02-29 13:45", ExportTemplateItemType.DateTime), ("42", ExportTemplateItemType.Int), ("", ExportTemplateItemType.String)], cells);
    }
}
