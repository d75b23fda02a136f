using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Models.CustomFieldValue;
using PelveTix.Shared.Core.Models.Export;
using System.Collections.Generic;
using System.Linq;

namespace PelveTix.Base.Server.Helpers.ExportEntities;

/// <summary>
/// Reads the custom fields an export selects, their stored values, and turns one value into an
/// export cell.
/// </summary>
public class ExportHelper
{
    private readonly IStorage _storage;

    public ExportHelper(IStorage storage)
    {
        _storage = storage;
    }

    /// <summary>
    /// The selected fields that are not static fields.
    /// </summary>
    public List<GetExportPropertyModel> GetCustomFields(List<GetExportPropertyModel> allFields, List<GetExportPropertyModel> staticFields)
    {
        return allFields.Where(x => x.Selected && staticFields.All(s => s.Id != x.Id)).ToList();
    }

    /// <summary>
    /// The stored, not deleted values of the selected custom fields, each with its field.
    /// </summary>
    public List<CustomFieldValueItem> GetCustomFieldValues(List<GetExportPropertyModel> allFields, List<GetExportPropertyModel> staticFields)
    {
        var customFieldIds = GetCustomFields(allFields, staticFields).Select(x => x.Id).ToList();
        return _storage.CustomFieldValues
            .Where(x => customFieldIds.Contains(x.CustomFieldId) && x.DeletedUtc == null)
            .Select(x => new CustomFieldValueItem(x.TenantId)
            {
                CustomFieldValueId = x.CustomFieldValueId,
                CustomFieldId = x.CustomFieldId,
                EntityId = x.EntityId,
                DataType = x.DataType,
                StringValue = x.StringValue,
                DecimalValue = x.DecimalValue,
                IntValue = x.IntValue,
                BoolValue = x.BoolValue,
                DateTimeValue = x.DateTimeValue,
                TimeSpanValue = x.TimeSpanValue,
                CustomField = new CustomFieldItem
                {
                    CustomFieldId = x.CustomField.CustomFieldId,
                    CustomFieldEntityId = x.CustomField.CustomFieldEntityId,
                    DataType = x.CustomField.DataType,
                    Title = x.CustomField.Title
                }
            })
            .ToList();
    }

    /// <summary>
    /// The cell of the item's value of the custom field; an empty cell when the item has none, so
    /// the row keeps its columns.
    /// </summary>
    public GetExportTemplateItemModel GetExportTemplateItemModel(List<CustomFieldValueItem> itemCustomFieldValues, string customFieldId)
    {
        var customFieldValue = itemCustomFieldValues.FirstOrDefault(x => x.CustomFieldId == customFieldId);
        if (customFieldValue == null)
        {
            return new GetExportTemplateItemModel { Value = string.Empty, Type = ExportTemplateItemType.String };
        }

        return new GetExportTemplateItemModel
        {
            Value = ExportTemplateRowHelper.GetValue(customFieldValue),
            Type = ExportTemplateRowHelper.GetType(customFieldValue)
        };
    }
}
