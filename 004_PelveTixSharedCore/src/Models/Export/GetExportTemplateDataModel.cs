/*
 * Holds a named block of export output as a list of column titles and a list of rows.
 */
namespace PelveTix.Shared.Core.Models.Export
{
    public class GetExportTemplateDataModel : ReturnBaseModel
    {
        /// <summary>
        /// Both lists start empty rather than null, so callers can add titles and rows without
        /// checking for null first.
        /// </summary>
        public GetExportTemplateDataModel()
        {
            Rows = new List<GetExportTemplateRowModel>();
            Titles = new List<GetExportTemplateTitleModel>();
        }

        public string Name { get; set; }
        public List<GetExportTemplateTitleModel> Titles { get; set; }
        public List<GetExportTemplateRowModel> Rows { get; set; }
    }
}
