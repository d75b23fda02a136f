/*
 * Defines the GraphQL enum of exportable entities.
 */
using PelveTix.Shared.Core.Models.Export;
using GraphQL.Types;

namespace PelveTix.Base.Server.Models.Export
{
    public class ExportEntityEnum : EnumerationGraphType
    {
        public ExportEntityEnum()
        {
            Name = "ExportEntityEnum";
            Description = "Export entity enum";

            // This is the only value: the GraphQL name VP_Template_GraphQL maps to
            // ExportEntityType.VPTemplate_GraphQL, whose CLR name has no underscore after VP, and
            // any other input name is rejected.
            AddValue("VP_Template_GraphQL", "VP_Template_GraphQL", ExportEntityType.VPTemplate_GraphQL);
        }
    }
}
