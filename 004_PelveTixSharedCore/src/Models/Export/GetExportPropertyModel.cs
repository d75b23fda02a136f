/*
 * Describes one exportable property as returned to callers, with its display title, a selected
 * flag and a sort value.
 */
namespace PelveTix.Shared.Core.Models.Export
{
    public class GetExportPropertyModel : ReturnBaseModel
    {
        /// <summary>
        /// Selected defaults to false and SortValue to 0 when the caller leaves them out.
        /// </summary>
        public GetExportPropertyModel(string id, string title, bool selected = false, int sortValue = 0)
        {
            Id = id;
            Title = title;
            Selected = selected;
            SortValue = sortValue;
        }

        public string Id { get; set; }
        public string Title { get; set; }
        public bool Selected { get; set; }
        public int SortValue { get; set; }
    }
}
