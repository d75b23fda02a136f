/*
 * Carries an existing template's id with its new name and property ids; it has no entity field.
 */
namespace PelveTix.Shared.Core.Models.Export
{
    public class UpdateExportTemplateModel
    {
        public string ExportTemplateId { get; set; }
        public string Name { get; set; }
        public List<string> PropertyIds { get; set; }
    }
}
