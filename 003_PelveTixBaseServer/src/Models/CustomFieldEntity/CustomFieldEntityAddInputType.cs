/*
 * Declares the CustomFieldEntityAddInput GraphQL input object; both customFieldEntityId and name
 * are non-null strings, so a request omitting either fails validation before any resolver runs.
 */
using GraphQL.Types;

namespace PelveTix.Base.Server.Models.CustomFieldEntity
{
    public class CustomFieldEntityAddInputType : InputObjectGraphType
    {
        public CustomFieldEntityAddInputType()
        {
            Name = "CustomFieldEntityAddInput";
            Field<NonNullGraphType<StringGraphType>>("customFieldEntityId");
            Field<NonNullGraphType<StringGraphType>>("name");
        }
    }
}
