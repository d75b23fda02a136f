/*
 * Holds the data of one export: a name, category headers with width and position, column titles,
 * rows of typed cells and a list of string arguments. The constructor, and the one in RowItem,
 * start every list empty so none is null after construction.
 */
namespace PelveTix.Shared.Core.Models.ExportTemplate;

public class ExportTemplateDataModel
{
    public ExportTemplateDataModel()
    {
        Categories = new List<CategoryItem>();
        Titles = new List<TitleItem>();
        Rows = new List<RowItem>();
        ExportServiceArguments = new List<string>();
    }

    public string? Name { get; set; }
    public List<CategoryItem> Categories { get; set; }
    public List<TitleItem> Titles { get; set; }
    public List<RowItem> Rows { get; set; }

    public List<string> ExportServiceArguments { get; set; }

    public class CategoryItem
    {
        public string? Name { get; set; }
        public int Width { get; set; }
        public int Position { get; set; }
    }
    
    public class TitleItem
    {
        public string? Id { get; set; }
        public string? ExportId { get; set; }
        public string? Name { get; set; }
    }
    
    public class RowItem
    {
        public RowItem()
        {
            Cells = new List<CellItem>();
        }

        public List<CellItem> Cells { get; set; }

        public class CellItem
        {
            public string? Value { get; set; }
            /// <summary>
            /// The cell's Value stays text whatever this Type says.
            /// </summary>
            public ExportTemplateEntityPropertyType Type { get; set; }
        }
    }
}
