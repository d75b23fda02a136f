/*
 * Exposes an export property as a GraphQL object with its id, title and selected flag, each read
 * from GetExportPropertyModel through a lambda, with the graph type inferred from the property
 * type.
 */
using PelveTix.Shared.Core.Models.Export;
using GraphQL.Types;

namespace PelveTix.Base.Server.Models.Export
{
    public class ExportPropertyType : ObjectGraphType<GetExportPropertyModel>
    {
        #region Constructors and Destructors

        public ExportPropertyType()
        {
            Field(h => h.Id).Description("The id of the export property.");
            Field(h => h.Title).Description("The title of the export property.");
            Field(h => h.Selected).Description("If the property is selected.");
        }

        #endregion Constructors and Destructors
    }
}
