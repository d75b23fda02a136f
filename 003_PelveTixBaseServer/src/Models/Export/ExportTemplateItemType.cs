/*
 * Exposes one export cell as a GraphQL object with its value and a type tag.
 */
using PelveTix.Shared.Core.Models.Export;
using GraphQL.Types;

namespace PelveTix.Base.Server.Models.Export
{
    public class ExportTemplateItemType : ObjectGraphType<GetExportTemplateItemModel>
    {
        #region Constructors and Destructors

        public ExportTemplateItemType()
        {
            Field(h => h.Value)
                .Description("The id of the export property.");
            // Resolved by name from the model and rendered through ExportTemplateItemTypeEnum,
            // which maps the CLR enum value to its GraphQL name.
            Field<ExportTemplateItemTypeEnum>("type");
        }

        #endregion Constructors and Destructors
    }
}
