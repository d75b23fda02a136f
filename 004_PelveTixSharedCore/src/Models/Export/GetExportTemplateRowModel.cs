/*
 * Models one export template row as a list of column items, extending ReturnBaseModel.
 */
using System.Collections.Generic;

namespace PelveTix.Shared.Core.Models.Export
{
    public class GetExportTemplateRowModel : ReturnBaseModel
    {
        /// <summary>
        /// Columns starts empty, so a new row can take items before any are assigned.
        /// </summary>
        public GetExportTemplateRowModel()
        {
            Columns = new List<GetExportTemplateItemModel>();
        }
        public List<GetExportTemplateItemModel> Columns { get; set; }
    }
}
