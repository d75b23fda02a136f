/*
 * Declares the CustomFieldEntityUpdateInput GraphQL input object, the same shape as the add input:
 * both the id and the new name are required strings.
 */
using GraphQL.Types;

namespace PelveTix.Base.Server.Models.CustomFieldEntity
{
    public class CustomFieldEntityUpdateInputType : InputObjectGraphType
    {
        public CustomFieldEntityUpdateInputType()
        {
            Name = "CustomFieldEntityUpdateInput";
            Field<NonNullGraphType<StringGraphType>>("customFieldEntityId");
            Field<NonNullGraphType<StringGraphType>>("name");
        }
    }
}
