/*
 * Adds three read fields for custom fields to a given GraphQL type: one fetched by a required id,
 * a list with optional entity-id and sort arguments, and an argument-free list named for
 * implemented fields. Each resolver looks up CustomFieldHandler in the service provider when the
 * field resolves. It then hands the resolve context to the matching handler method, which reads
 * any arguments itself.
 */
using System;
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Server.GraphQLHandlers;
using PelveTix.Shared.Server.GraphQL.Actions;
using PelveTix.Shared.Server.GraphQL.Models.CustomField;
using PelveTix.Shared.Server.Models;

namespace PelveTix.Base.Server.GraphQLActions.CustomField
{
    public class CustomFieldQuery : IBaseQuery
    {
        private readonly IServiceProvider _serviceProvider;

        public CustomFieldQuery(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public void Add<T>(ComplexGraphType<T> complexGraphType)
        {
            complexGraphType.Field<CustomFieldType>("customField",
                arguments: new QueryArguments(new QueryArgument<NonNullGraphType<StringGraphType>>
                {
                    Name = "id",
                    Description = "id of the custom field"
                }),
                resolve: context => _serviceProvider.GetService<CustomFieldHandler>().GetByIdAsync(context)
            );

            // Both arguments are nullable, so a request may omit either one and the handler then
            // gets no value for it. Only this field is chained through ApplySkipTakeFunctions.
            complexGraphType.Field<ListGraphType<CustomFieldType>>("customFields",
                arguments: new QueryArguments(
                    new QueryArgument<StringGraphType>
                    { Name = "customFieldEntityId", Description = "Sort the list by column" },
                    new QueryArgument<SortEnum> { Name = "sort", Description = "Sort the list by column" }
                ),
                resolve: context => _serviceProvider.GetService<CustomFieldHandler>().GetAllAsync(context)
            ).ApplySkipTakeFunctions();

            // Declared without arguments, so only the context itself reaches
            // GetAllImplementedAsync.
            complexGraphType.Field<ListGraphType<CustomFieldType>>("customFieldsImplemented",
                resolve: context => _serviceProvider.GetService<CustomFieldHandler>().GetAllImplementedAsync(context)
            );
        }
    }
}
