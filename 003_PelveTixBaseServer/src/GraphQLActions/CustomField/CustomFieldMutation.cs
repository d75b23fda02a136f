/*
 * Adds three custom-field mutations to whatever GraphQL object type is passed to Add. Each
 * resolver fetches CustomFieldHandler from the service provider when the field resolves and hands
 * it the whole resolve context. Add and update take a required input object and return the custom
 * field. Delete takes a required id string and returns only a boolean.
 */
using System;
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Server.GraphQLHandlers;
using PelveTix.Shared.Server.GraphQL.Actions;
using PelveTix.Shared.Server.GraphQL.Models.CustomField;

namespace PelveTix.Base.Server.GraphQLActions.CustomField
{
    public class CustomFieldMutation : IBaseMutation
    {
        private readonly IServiceProvider _serviceProvider;

        public CustomFieldMutation(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public void Add<T>(ComplexGraphType<T> complexGraphType)
        {
            // GetService yields null when CustomFieldHandler is not registered, so that
            // registration is a precondition for every resolver here. The lookup runs on each
            // resolution, not once in the constructor.
            complexGraphType.Field<CustomFieldType>("addCustomField",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<CustomFieldAddInputType>>
                    { Name = "input" }
                ),
                resolve: context => _serviceProvider.GetService<CustomFieldHandler>().AddAsync(context)
            );

            complexGraphType.Field<CustomFieldType>("updateCustomField",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<CustomFieldUpdateInputType>>
                    { Name = "input" }
                ),
                resolve: context => _serviceProvider.GetService<CustomFieldHandler>().UpdateAsync(context)
            );

            complexGraphType.Field<BooleanGraphType>("deleteCustomField",
                arguments: new QueryArguments(new QueryArgument<NonNullGraphType<StringGraphType>> { Name = "id" }),
                resolve: context => _serviceProvider.GetService<CustomFieldHandler>().DeleteAsync(context)
            );
        }
    }
}
