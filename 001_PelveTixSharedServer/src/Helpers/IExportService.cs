/*
 * Declares what exporting items of type T needs: loading them by entity ids within a tenant,
 * listing static fields, and reading each item's static and custom field values.
 */
using PelveTix.Shared.Core.Models.CustomFieldValue;
using PelveTix.Shared.Core.Models.Export;
using PelveTix.Shared.Server.Models;

namespace PelveTix.Shared.Server.Helpers
{
    public interface IExportService<T>
    {
        List<CustomFieldValueItem> GetItemCustomFieldValues(List<CustomFieldValueItem> customFieldValues, T item);

        ExportPropertyItem GetStaticFieldModel(string propertyId, T item);

        List<GetExportPropertyModel> GetStaticFields(Dictionary<string, int> exportTemplateProperties);

        List<T> GetListItems(List<string> entityIds, string tenantId);
    }
}
