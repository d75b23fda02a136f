/*
 * Pairs an exported cell value, kept as a string, with a type tag that says how to read it.
 */
namespace PelveTix.Shared.Core.Models.Export
{
    public class GetExportTemplateItemModel
    {
        public string Value { get; set; }

        public ExportTemplateItemType Type { get; set; }
    }

    public enum ExportTemplateItemType
    {
        /// <summary>
        /// None is -1, so String starts at 0 and the rest count up to Decimal at 6.
        /// </summary>
        None = -1,
        String,
        Int,
        Date,
        Time,
        DateTime,
        Boolean,
        Decimal,

        // The names the export row helper reads.
        Text = String,
        /// <summary>
        /// Each alias takes its target's value, so Bool and Boolean compare equal.
        /// </summary>
        Bool = Boolean,
        DataTime = DateTime
    }
}
