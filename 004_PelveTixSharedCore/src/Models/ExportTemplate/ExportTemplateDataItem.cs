namespace PelveTix.Shared.Core.Models.ExportTemplate;

/// <summary>
/// One column of export data: the values of one property, row by row.
/// </summary>
public class ExportTemplateDataItem
{
    public string PropertyId { get; set; }
    public List<string> Values { get; set; } = new List<string>();
}
