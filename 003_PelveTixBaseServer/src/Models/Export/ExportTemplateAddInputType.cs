/*
 * Declares the ExportTemplateAddInput GraphQL input object used to create an export template.
 */
using GraphQL.Types;

namespace PelveTix.Base.Server.Models.Export
{
    public class ExportTemplateAddInputType : InputObjectGraphType
    {
        public ExportTemplateAddInputType()
        {
            Name = "ExportTemplateAddInput";
            Field<NonNullGraphType<StringGraphType>>("exportTemplateId");
            Field<NonNullGraphType<StringGraphType>>("name");
            Field<NonNullGraphType<ExportEntityEnum>>("entity");
            // A required list of property id strings; an empty list still passes validation.
            Field<NonNullGraphType<ListGraphType<StringGraphType>>>("propertyIds");
            // Optional: it may be omitted or null, unlike every other field here.
            Field<BooleanGraphType>("userTemplate");
        }
    }
}
