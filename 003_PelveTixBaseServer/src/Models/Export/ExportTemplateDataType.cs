/*
 * Exposes export data as a GraphQL object: a name, a list of column titles and a list of rows,
 * each field resolved by matching property name.
 */
using PelveTix.Shared.Core.Models.Export;
using GraphQL.Types;

namespace PelveTix.Base.Server.Models.Export
{
    public class ExportTemplateDataType : ObjectGraphType<GetExportTemplateDataModel>
    {
        public ExportTemplateDataType()
        {
            Field<StringGraphType>("name");
            Field<ListGraphType<ExportTemplateTitleType>>("titles");
            Field<ListGraphType<ExportTemplateRowType>>("rows");
        }
    }
}
