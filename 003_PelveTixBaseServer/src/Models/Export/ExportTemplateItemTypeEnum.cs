/*
 * Defines the GraphQL enum ExportTemplateItemEnum for export cell types.
 */
using PelveTix.Shared.Core.Models.Export;
using GraphQL.Types;

namespace PelveTix.Base.Server.Models.Export
{
    public class ExportTemplateItemTypeEnum : EnumerationGraphType
    {
        public ExportTemplateItemTypeEnum()
        {
            Name = "ExportTemplateItemEnum";
            Description = "Export template item type enum";
            
            // The enum is fully qualified because the class ExportTemplateItemType in this
            // namespace hides the core enum of the same name.
            AddValue("STRING", "String", PelveTix.Shared.Core.Models.Export.ExportTemplateItemType.String);
        }
    }
}
