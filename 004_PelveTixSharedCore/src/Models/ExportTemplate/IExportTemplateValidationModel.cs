/*
 * Entity id and name of an export template, as validation checks them.
 */
namespace PelveTix.Shared.Core.Models.ExportTemplate
{
    public interface IExportTemplateValidationModel
    {
        string EntityId { get; set; }
        string Name { get; set; }
    }
}
