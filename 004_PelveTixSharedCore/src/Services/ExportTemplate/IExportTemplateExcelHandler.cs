using PelveTix.Shared.Core.Models.ExportTemplate;

namespace PelveTix.Shared.Core.Services.ExportTemplate
{
    /// <summary>
    /// Writes export data as an Excel workbook.
    /// </summary>
    public interface IExportTemplateExcelHandler
    {
        /// <summary>
        /// The workbook's bytes; null for null data.
        /// </summary>
        byte[] BuildExcelDocument(ExportTemplateDataModel data);
    }
}
