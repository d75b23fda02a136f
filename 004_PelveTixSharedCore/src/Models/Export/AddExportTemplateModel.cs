/*
 * Carries the input for creating an export template: its id, name, exported entity, chosen
 * property ids and a user-template flag.
 */
namespace PelveTix.Shared.Core.Models.Export
{
    public class AddExportTemplateModel
    {
        public string ExportTemplateId { get; set; }
        public string Name { get; set; }
        public ExportEntityType Entity { get; set; }
        public List<string> PropertyIds { get; set; }
        public bool UserTemplate { get; set; }
    }
}
