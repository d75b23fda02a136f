namespace PelveTix.Base.Server.Areas.Admin.Models.ExportTemplate;

/// <summary>
/// One row of the export template list; Entity is the entity's display name.
/// </summary>
public class ExportTemplateListItem
{
    public string ExportTemplateId { get; set; }
    public string Name { get; set; }
    public string Entity { get; set; }
}
