/*
 * One node in a tree of template items; Children holds nested nodes and may be null.
 */
namespace PelveTix.Shared.Core.Models.ExportTemplate;

public class ExportTemplateJsonItem
{
    public string? Id { get; set; }
    public string? Name { get; set; }
    public string? ExportTitle { get; set; }
    public bool IsCategory { get; set; }
    public bool IsCustomField { get; set; }
    public List<ExportTemplateJsonItem>? Children { get; set; }
}
