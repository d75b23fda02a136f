/*
 * Exposes one export column title as a GraphQL object with a single described Title field read
 * from GetExportTemplateTitleModel.
 */
using PelveTix.Shared.Core.Models.Export;
using GraphQL.Types;

namespace PelveTix.Base.Server.Models.Export
{
    public class ExportTemplateTitleType : ObjectGraphType<GetExportTemplateTitleModel>
    {
        public ExportTemplateTitleType()
        {
            Field(h => h.Title).Description("The title of the export property.");
        }
    }
}
