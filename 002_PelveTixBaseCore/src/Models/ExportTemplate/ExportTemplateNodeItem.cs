/*
 * Holds one node in an export template tree, with an identifier, name, export title, category flag
 * and child nodes.
 */
using System.Collections.Generic;

namespace PelveTix.Base.Core.Models.ExportTemplate
{
    public class ExportTemplateNodeItem
    {
        public ExportTemplateNodeItem()
        {
            // Starts empty, so children can be added without a null check, though the setter can
            // still replace it with null.
            Children = new List<ExportTemplateNodeItem>();
        }
        public string Id { get; set; }
        public string Name { get; set; }
        public string ExportTitle { get; set; }
        public bool IsCategory { get; set; }
        public IList<ExportTemplateNodeItem> Children { get; set; }
    }
}
