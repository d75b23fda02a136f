/*
 * Exposes custom field entities to GraphQL reads through two fields: a lookup by id and an
 * unfiltered list. Both resolvers get a CustomFieldEntityHandler from the service provider only
 * when the field is executed and pass the whole context to it.
 */
using System;
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Server.GraphQLHandlers;
using PelveTix.Base.Server.Models.CustomFieldEntity;
using PelveTix.Shared.Server.GraphQL.Actions;

namespace PelveTix.Base.Server.GraphQLActions.CustomFieldEntity
{
    public class CustomFieldEntityQuery : IBaseQuery
    {
        private readonly IServiceProvider _serviceProvider;

        public CustomFieldEntityQuery(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public void Add<T>(ComplexGraphType<T> complexGraphType)
        {
            // The id is a required string. A request without it fails schema validation, so
            // GetByIdAsync is only called once an id argument has been supplied.
            complexGraphType.Field<CustomFieldEntityType>("customFieldEntity",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<StringGraphType>> { Name = "id", Description = "id of the custom field entity" }
                ),
                resolve: context => _serviceProvider.GetService<CustomFieldEntityHandler>().GetByIdAsync(context)
            );

            // No arguments are declared, so clients cannot filter, sort or page this list through
            // the schema; the field returns whatever GetAllAsync yields.
            complexGraphType.Field<ListGraphType<CustomFieldEntityType>>("customFieldEntities",
                resolve: context => _serviceProvider.GetService<CustomFieldEntityHandler>().GetAllAsync(context)
            );
        }

        private object GetById<T>(ResolveFieldContext<T> context) => _serviceProvider.GetService<CustomFieldEntityHandler>().GetByIdAsync(context);

        private object GetAll<T>(ResolveFieldContext<T> context) => _serviceProvider.GetService<CustomFieldEntityHandler>().GetAllAsync(context);
    }
}
