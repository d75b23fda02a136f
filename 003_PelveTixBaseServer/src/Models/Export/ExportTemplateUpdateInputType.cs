/*
 * Declares the ExportTemplateUpdateInput GraphQL input object; unlike the add input it has no
 * entity or userTemplate field, so only the id, name and property ids can be sent.
 */
using GraphQL.Types;

namespace PelveTix.Base.Server.Models.Export
{
    public class ExportTemplateUpdateInputType : InputObjectGraphType
    {
        public ExportTemplateUpdateInputType()
        {
            Name = "ExportTemplateUpdateInput";
            Field<NonNullGraphType<StringGraphType>>("exportTemplateId");
            Field<NonNullGraphType<StringGraphType>>("name");
            Field<NonNullGraphType<ListGraphType<StringGraphType>>>("propertyIds");
        }
    }
}
