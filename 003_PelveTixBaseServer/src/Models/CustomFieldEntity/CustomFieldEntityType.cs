/*
 * Maps GetCustomFieldEntityModel to a GraphQL object with its id and name; each field's graph type
 * is inferred from the lambda's property type and carries the given description.
 */
using PelveTix.Shared.Core.Models.CustomField;
using GraphQL.Types;

namespace PelveTix.Base.Server.Models.CustomFieldEntity
{
    public class CustomFieldEntityType : ObjectGraphType<GetCustomFieldEntityModel>
    {
        #region Constructors and Destructors

        public CustomFieldEntityType()
        {
            Field(h => h.CustomFieldEntityId).Description("The id of the custom field entity.");
            Field(h => h.Name).Description("The name of the custom field entity.");
        }

        #endregion Constructors and Destructors
    }
}
