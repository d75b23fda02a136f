/*
 * Exposes one query field, exportProperties, which lists properties for an export entity. It
 * delegates to ExportPropertyHandler, resolved from the service provider each time the field
 * executes.
 */
using System;
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Server.GraphQLHandlers;
using PelveTix.Base.Server.Models.Export;
using PelveTix.Shared.Server.GraphQL.Actions;

namespace PelveTix.Base.Server.GraphQLActions.Export
{
    public class ExportPropertyQuery : IBaseQuery
    {
        private readonly IServiceProvider _serviceProvider;

        public ExportPropertyQuery(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public void Add<T>(ComplexGraphType<T> complexGraphType)
        {
            // The entity enum is required, so GraphQL validation rejects a request without it
            // before the resolver runs. exportTemplateId is optional and may reach the handler
            // absent.
            complexGraphType.Field<ListGraphType<ExportPropertyType>>("exportProperties",
                arguments: new QueryArguments(
                    new QueryArgument<StringGraphType>
                    {
                        Name = "exportTemplateId",
                        Description = "Export template id"
                    },
                    new QueryArgument<NonNullGraphType<ExportEntityEnum>>
                    {
                        Name = "entity",
                        Description = "Entity you want to fetch properties for"
                    }
                ),
                resolve: context => _serviceProvider.GetService<ExportPropertyHandler>().GetExportPropertiesAsync(context)
            );
        }
    }
}
