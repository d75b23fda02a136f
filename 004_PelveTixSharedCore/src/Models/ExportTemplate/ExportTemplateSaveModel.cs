/*
 * Carries an export template to save: ids, name, description, a personal flag with optional user
 * id, and the chosen properties as JSON strings, both raw and readable.
 */
using Newtonsoft.Json;
using PelveTix.Shared.Core.Helpers;

namespace PelveTix.Shared.Core.Models.ExportTemplate
{
    public class ExportTemplateSaveModel : IExportTemplateValidationModel
    {
        public string? ExportTemplateId { get; set; }
        public string? EntityId { get; set; }
        public string? Name { get; set; }
        public string? Description { get; set; }
        public bool IsPersonal { get; set; }
        public string? UserId { get; set; }
        public string? PropertiesJson { get; set; }
        public string? ReadablePropertiesJson { get; set; }
    }
}
