/*
 * Adds read queries for custom field values: one returns a single value by id, and one returns a
 * list filtered by a required entity string with an optional sort. Both resolvers get a
 * CustomFieldValueHandler from the service provider when the field is executed and pass it the
 * full context. After the list field is created, it is passed through ApplySkipTakeFunctions.
 */
using System;
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Server.GraphQLHandlers;
using PelveTix.Shared.Server.GraphQL.Actions;
using PelveTix.Shared.Server.GraphQL.Models.CustomFieldValue;
using PelveTix.Shared.Server.Models;

namespace PelveTix.Base.Server.GraphQLActions.CustomFieldValue
{
    public class CustomFieldValueQuery : IBaseQuery
    {
        private readonly IServiceProvider _serviceProvider;

        public CustomFieldValueQuery(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public void Add<T>(ComplexGraphType<T> complexGraphType)
        {
            // The id is required, so a lookup without one fails validation before GetByIdAsync is
            // called.
            complexGraphType.Field<CustomFieldValueType>("customFieldValue",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<StringGraphType>> { Name = "id", Description = "id of the custom field value" }
                ),
                resolve: context => _serviceProvider.GetService<CustomFieldValueHandler>().GetByIdAsync(context)
            );

            // The entity argument is required but sort is optional, so GetAllAsync can receive a
            // context with no sort value and has to cope with that; the chained
            // ApplySkipTakeFunctions call acts on the field object returned by Field.
            complexGraphType.Field<ListGraphType<CustomFieldValueType>>("customFieldValues", arguments:
                new QueryArguments(
                    new QueryArgument<NonNullGraphType<StringGraphType>> { Name = "entity", Description = "Sort the list by column" },
                    new QueryArgument<SortEnum> { Name = "sort", Description = "Sort the list by column" }
                ),
                resolve: context => _serviceProvider.GetService<CustomFieldValueHandler>().GetAllAsync(context)
            ).ApplySkipTakeFunctions();
        }

        private object GetById<T>(ResolveFieldContext<T> context) => _serviceProvider.GetService<CustomFieldValueHandler>().GetByIdAsync(context);

        private object GetAll<T>(ResolveFieldContext<T> context) => _serviceProvider.GetService<CustomFieldValueHandler>().GetAllAsync(context);
    }
}
