/*
 * Exposes an export template summary as a GraphQL object with id, name and userTemplate flag, each
 * resolved by matching property name on GetExportTemplateModel.
 */
using PelveTix.Shared.Core.Models.Export;
using GraphQL.Types;

namespace PelveTix.Base.Server.Models.Export
{
    public class ExportTemplateType : ObjectGraphType<GetExportTemplateModel>
    {
        public ExportTemplateType()
        {
            Field<StringGraphType>("exportTemplateId");
            Field<StringGraphType>("name");
            Field<BooleanGraphType>("userTemplate");
        }
    }
}
