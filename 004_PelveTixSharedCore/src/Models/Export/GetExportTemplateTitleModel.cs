/*
 * Holds the heading text for one column of exported data.
 */
namespace PelveTix.Shared.Core.Models.Export
{
    public class GetExportTemplateTitleModel
    {
        public string Title { get; set; }

    }
}
