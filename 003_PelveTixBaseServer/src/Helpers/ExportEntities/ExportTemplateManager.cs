/*
 * Turns an export template into a table of titles and rows. GetChoosableExportFields merges the
 * static fields of an IExportService with every custom field of the given custom-field entity in
 * the tenant. It flags which fields appear in the template's property-to-sort map and orders them
 * by sort value, then by title. GetExportTemplateData uses that list to pick out custom fields and
 * their values and loads the entities. It then walks propertyIds once for the titles and once per
 * entity for the cells, so column order follows the enumeration order of propertyIds, not the sort
 * values.
 */
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Core.Models.Export;
using PelveTix.Shared.Server.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace PelveTix.Base.Server.Helpers.ExportEntities;

public class ExportTemplateManager
{
    private readonly ExportHelper _exportHelper;
    private readonly CustomFieldWebAppService _customFieldWebAppService;

    public ExportTemplateManager(ExportHelper exportHelper, CustomFieldWebAppService customFieldWebAppService)
    {
        _exportHelper = exportHelper;
        _customFieldWebAppService = customFieldWebAppService;
    }

    public List<GetExportPropertyModel> GetChoosableExportFields<T>(IExportService<T> exportService, string customFieldEntityId, Dictionary<string, int> exportTemplateProperties, string tenantId)
    {
        var staticFields = exportService.GetStaticFields(exportTemplateProperties);
        // Fetches the custom fields defined for customFieldEntityId in this tenant. Each of them
        // becomes a choosable column next to the static ones.
        var allCustomFields = _customFieldWebAppService.GetAll(0, 0, Shared.Core.Types.SortType.ByDescending, customFieldEntityId, tenantId);
        foreach (var field in allCustomFields.Data)
        {
            // For a field that is not in the template, TryGetValue leaves sort at 0, and the
            // containment flag marks it as not selected.
            exportTemplateProperties.TryGetValue(field.CustomFieldId, out var sort);
            staticFields.Add(new GetExportPropertyModel(field.CustomFieldId, field.Title, exportTemplateProperties.ContainsKey(field.CustomFieldId), sort));
        }
        // Example: a static "B" with sort 2, a custom "A" with sort 2 and an unselected custom "C"
        // with sort 0 come out as C, A, B. Unselected fields sort alongside selected ones that
        // have sort 0.
        return staticFields.OrderBy(x => x.SortValue).ThenBy(x => x.Title).ToList();
    }

    public GetExportTemplateDataModel GetExportTemplateData<T>(IExportService<T> exportService, Dictionary<string, int> propertyIds, List<string> entityIds, string customFieldEntityId, string userId, string tenantId)
    {
        var allFields = GetChoosableExportFields(exportService, customFieldEntityId, propertyIds, tenantId);
        var customFields = _exportHelper.GetCustomFields(allFields, exportService.GetStaticFields(propertyIds));
        var customFieldIds = customFields.Select(x => x.Id).ToList();
        var customFieldValues = _exportHelper.GetCustomFieldValues(allFields, exportService.GetStaticFields(propertyIds));
        var entities = exportService.GetListItems(entityIds, tenantId);

        //Add titles of Export columns
        var titles = new List<GetExportTemplateTitleModel>();
        // A property id that matches neither a static field nor a custom field adds no title here
        // and no cell below. This keeps every row's column count equal to the title count.
        foreach (var propertyId in propertyIds)
        {
            // Static fields are checked before custom ones, so an id present in both is exported
            // as a static column.
            if (exportService.GetStaticFields(propertyIds).Any(x => x.Id == propertyId.Key))
            {
                // Titles are read from the first entity. If a static property is selected and no
                // entities came back, First() throws InvalidOperationException.
                var column = exportService.GetStaticFieldModel(propertyId.Key, entities.First());
                titles.Add(new GetExportTemplateTitleModel
                {
                    Title = column.Title
                });
            }
            else if (customFieldIds.Any(x => x == propertyId.Key))
            {
                var column = customFields.First(x => x.Id == propertyId.Key);
                titles.Add(new GetExportTemplateTitleModel
                {
                    Title = column.Title
                });
            }
        }

        //Add rows of Export columns
        var rows = new List<GetExportTemplateRowModel>();
        foreach (var entity in entities)
        {
            var exportTemplateRowModel = new GetExportTemplateRowModel();
            // The custom field values are narrowed to this entity once, before its columns are
            // filled.
            var itemCustomFieldValues = exportService.GetItemCustomFieldValues(customFieldValues, entity);
            foreach (var propertyId in propertyIds)
            {
                if (exportService.GetStaticFields(propertyIds).Any(x => x.Id == propertyId.Key))
                {
                    var column = exportService.GetStaticFieldModel(propertyId.Key, entity);
                    exportTemplateRowModel.Columns.Add(new GetExportTemplateItemModel
                    {
                        Value = column.Value,
                        Type = column.Type
                    });
                }
                else if (customFieldIds.Any(x => x == propertyId.Key))
                {
                    // The helper builds the cell for this property from the entity's own custom
                    // field values.
                    var customFieldValue = _exportHelper.GetExportTemplateItemModel(itemCustomFieldValues, propertyId.Key);
                    exportTemplateRowModel.Columns.Add(customFieldValue);
                }
            }

            rows.Add(exportTemplateRowModel);
        }
        return new GetExportTemplateDataModel
        {
            Titles = titles,
            Rows = rows
        };
    }
}
