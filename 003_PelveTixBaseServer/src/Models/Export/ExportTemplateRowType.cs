/*
 * Exposes one export row as a GraphQL object whose only field, columns, lists the row's items,
 * resolved by name from GetExportTemplateRowModel.
 */
using PelveTix.Shared.Core.Models.Export;
using GraphQL.Types;

namespace PelveTix.Base.Server.Models.Export
{
    public class ExportTemplateRowType : ObjectGraphType<GetExportTemplateRowModel>
    {
        public ExportTemplateRowType()
        {
            Field<ListGraphType<ExportTemplateItemType>>("columns");
        }
    }
}
