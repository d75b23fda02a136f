using Microsoft.AspNetCore.Mvc.Rendering;

namespace PelveTix.Base.Server.Areas.Admin.ViewComponents
{
    /// <summary>
    /// The export button of a data table: the entity's export templates, the table it exports
    /// (Target) and the column holding the row ids.
    /// </summary>
    public class ExportTemplateDataTableExportModel
    {
        public string EntityId { get; set; }
        public string Target { get; set; }
        public IList<SelectListItem> Templates { get; set; } = new List<SelectListItem>();
        public string IdColumnName { get; set; }
        public Dictionary<string, string> CustomParameters { get; set; }
        public bool CanExport { get; set; }
    }
}
