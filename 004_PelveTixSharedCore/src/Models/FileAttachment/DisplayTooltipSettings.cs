/*
 * Holds HTML title definitions for tooltips, starting as an empty list.
 */
namespace PelveTix.Shared.Core.Models.FileAttachment;

public class DisplayTooltipSettings
{
    public IEnumerable<string> HtmlTitleDefinitions { get; set; } = new List<string>();
}
