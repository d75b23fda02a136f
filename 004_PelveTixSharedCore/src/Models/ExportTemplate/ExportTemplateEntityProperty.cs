/*
 * Describes one exportable property: id, name, sort order, type and two flags.
 */
namespace PelveTix.Shared.Core.Models.ExportTemplate;

public class ExportTemplateEntityProperty
{
    /// <summary>
    /// Only id, name, sort order and type are required; by default the property is not a custom
    /// field and belongs to the current entity. Id and Name can still be set to null afterwards.
    /// </summary>
    public ExportTemplateEntityProperty(string id, 
        string name, 
        int sortOrder, 
        ExportTemplateEntityPropertyType type, 
        bool isCustomField = false, 
        bool isCurrentEntity = true)
    {
        Id = id;
        Name = name;
        SortOrder = sortOrder;
        Type = type;
        IsCustomField = isCustomField;
        IsCurrentEntity = isCurrentEntity;
    }

    public string? Id { get; set; }

    public string? Name { get; set; }

    public int SortOrder { get; set; }

    public ExportTemplateEntityPropertyType Type { get; set; }

    public bool IsCustomField { get; set; }
    public bool IsCurrentEntity { get; set; }
}
