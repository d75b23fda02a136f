/*
 * Returns one export template's id and name, and whether it is a user template.
 */
namespace PelveTix.Shared.Core.Models.Export
{
    public class GetExportTemplateModel : ReturnBaseModel
    {
        public string ExportTemplateId { get; set; }
        public string Name { get; set; }
        public bool UserTemplate { get; set; }
    }
}
