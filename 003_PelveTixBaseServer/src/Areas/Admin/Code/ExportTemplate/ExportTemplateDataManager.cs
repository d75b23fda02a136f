using Newtonsoft.Json;
using PelveTix.Shared.Core.Models.ExportTemplate;

namespace PelveTix.Base.Server.Areas.Admin.Code.ExportTemplate;

/// <summary>
/// Turns an export template's property tree (ExportTemplateJsonItem, as saved in the template's
/// readable JSON) and the entity data columns into the export layout: categories, titles and rows.
/// </summary>
public class ExportTemplateDataManager
{
    /// <summary>
    /// The ids of the custom fields anywhere in the tree, in tree order.
    /// </summary>
    public List<string> GetCustomFieldIdsFromJson(string propertiesReadableJson)
    {
        return GetLeaves(Deserialize(propertiesReadableJson))
            .Where(x => x.IsCustomField && !string.IsNullOrEmpty(x.Id))
            .Select(x => x.Id!)
            .Distinct()
            .ToList();
    }

    public ExportTemplateDataModel GetExportTemplateDataModel(string propertiesReadableJson, List<ExportTemplateDataItem> entities)
    {
        return GetExportTemplateDataModel(Deserialize(propertiesReadableJson), entities);
    }

    /// <summary>
    /// Each leaf of the tree is one column, titled by its export title (or name). A category spans
    /// its leaves; its Position counts the plain columns since the previous category ended. Row i
    /// holds the i-th value of each column's data item; a column without data is left empty.
    /// </summary>
    public ExportTemplateDataModel GetExportTemplateDataModel(List<ExportTemplateJsonItem> items, List<ExportTemplateDataItem> entities)
    {
        var model = new ExportTemplateDataModel();
        var columnsSinceLastCategory = 0;

        foreach (var item in items ?? new List<ExportTemplateJsonItem>())
        {
            if (item == null)
            {
                continue;
            }

            var leaves = GetLeaves(new List<ExportTemplateJsonItem> { item }).ToList();
            if (item.IsCategory && item.Children != null && item.Children.Count > 0)
            {
                model.Categories.Add(new ExportTemplateDataModel.CategoryItem
                {
                    Name = item.ExportTitle ?? item.Name,
                    Width = leaves.Count,
                    Position = columnsSinceLastCategory,
                });
                columnsSinceLastCategory = 0;
            }
            else
            {
                columnsSinceLastCategory += leaves.Count;
            }

            foreach (var leaf in leaves)
            {
                model.Titles.Add(new ExportTemplateDataModel.TitleItem
                {
                    Id = leaf.Id,
                    ExportId = leaf.Id,
                    Name = leaf.ExportTitle ?? leaf.Name,
                });
            }
        }

        var columns = model.Titles
            .Select(title => entities?.FirstOrDefault(x => x != null && x.PropertyId == title.Id)?.Values ?? new List<string>())
            .ToList();
        var rowCount = columns.Count == 0 ? 0 : columns.Max(x => x.Count);

        for (var rowIndex = 0; rowIndex < rowCount; rowIndex++)
        {
            var row = new ExportTemplateDataModel.RowItem();
            foreach (var column in columns)
            {
                row.Cells.Add(new ExportTemplateDataModel.RowItem.CellItem
                {
                    Value = rowIndex < column.Count ? column[rowIndex] : string.Empty,
                });
            }

            model.Rows.Add(row);
        }

        return model;
    }

    private static List<ExportTemplateJsonItem> Deserialize(string propertiesReadableJson)
    {
        return string.IsNullOrEmpty(propertiesReadableJson)
            ? new List<ExportTemplateJsonItem>()
            : JsonConvert.DeserializeObject<List<ExportTemplateJsonItem>>(propertiesReadableJson) ?? new List<ExportTemplateJsonItem>();
    }

    /// <summary>
    /// The column items: an item with children stands for them, any other item for itself.
    /// </summary>
    private static IEnumerable<ExportTemplateJsonItem> GetLeaves(IEnumerable<ExportTemplateJsonItem> items)
    {
        foreach (var item in items)
        {
            if (item == null)
            {
                continue;
            }

            if (item.Children != null && item.Children.Count > 0)
            {
                foreach (var child in GetLeaves(item.Children))
                {
                    yield return child;
                }
            }
            else
            {
                yield return item;
            }
        }
    }
}
