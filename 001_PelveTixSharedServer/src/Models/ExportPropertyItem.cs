/*
 * Holds one exported field: its title, text value and template item type.
 */
using PelveTix.Shared.Core.Models.Export;

namespace PelveTix.Shared.Server.Models
{
    public class ExportPropertyItem
    {
        public string Title { get; set; }
        public string Value { get; set; }
        public ExportTemplateItemType Type { get; set;}
    }
}
