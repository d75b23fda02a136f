/*
 * Registers add, update and delete mutation fields for custom field values on the GraphQL type it
 * is given. Add and update return a CustomFieldValueType object, while delete returns only a
 * boolean. Each resolver gets a CustomFieldValueHandler from the service provider at call time and
 * passes the resolution context through unchanged. GraphQL itself checks only that the required
 * arguments are present, and any further checks are left to the handler.
 */
using System;
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Server.GraphQLHandlers;
using PelveTix.Shared.Server.GraphQL.Actions;
using PelveTix.Shared.Server.GraphQL.Models.CustomField;
using PelveTix.Shared.Server.GraphQL.Models.CustomFieldValue;

namespace PelveTix.Base.Server.GraphQLActions.CustomFieldValue
{
    public class CustomFieldValueMutation : IBaseMutation
    {
        /// <summary>
        /// Handlers are looked up from this provider inside each resolver rather than held as
        /// fields, so every execution of a field makes its own GetService call.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;

        public CustomFieldValueMutation(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public void Add<T>(ComplexGraphType<T> complexGraphType)
        {
            // The input type is non-null, so an add request without input is rejected by
            // validation and never reaches AddAsync.
            complexGraphType.Field<CustomFieldValueType>("addCustomFieldValue",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<CustomFieldValueAddInputType>>() { Name = "input" }
                ),
                resolve: context => _serviceProvider.GetService<CustomFieldValueHandler>().AddAsync(context)
            );

            // Update uses a separate input type from add and returns a CustomFieldValueType, the
            // same as the add field.
            complexGraphType.Field<CustomFieldValueType>("updateCustomFieldValue",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<CustomFieldValueUpdateInputType>>() { Name = "input" }
                ),
                resolve: context => _serviceProvider.GetService<CustomFieldValueHandler>().UpdateAsync(context)
            );

            // Delete identifies the value only by a required string id and reports the outcome as
            // a boolean, not as the deleted object.
            complexGraphType.Field<BooleanGraphType>("deleteCustomFieldValue",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<StringGraphType>> { Name = "id" }
                ),
                resolve: context => _serviceProvider.GetService<CustomFieldValueHandler>().DeleteAsync(context)
            );
        }

        private object Add<T>(ResolveFieldContext<T> context)
        {
            return _serviceProvider.GetService<CustomFieldValueHandler>().AddAsync(context);
        }

        private object Update<T>(ResolveFieldContext<T> context)
        {
            return _serviceProvider.GetService<CustomFieldValueHandler>().UpdateAsync(context);
        }

        private object Delete<T>(ResolveFieldContext<T> context)
        {
            return _serviceProvider.GetService<CustomFieldValueHandler>().DeleteAsync(context);
        }
    }
}
