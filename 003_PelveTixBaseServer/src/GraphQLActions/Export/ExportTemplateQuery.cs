/*
 * Defines the read side of exporting: two fields that produce export data and one that lists
 * templates for an entity type. exportTemplateData takes an entity type plus an explicit list of
 * property ids. exportTemplateDataWithId replaces those two arguments with a single required
 * template id. Both accept an optional entityIds list, and each resolver resolves
 * ExportTemplateHandler from the service provider when the field executes and forwards the whole
 * context.
 */
using System;
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Server.GraphQLHandlers;
using PelveTix.Base.Server.Models.Export;
using PelveTix.Shared.Server.GraphQL.Actions;

namespace PelveTix.Base.Server.GraphQLActions.Export
{
    public class ExportTemplateQuery : IBaseQuery
    {
        private readonly IServiceProvider _serviceProvider;

        public ExportTemplateQuery(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public void Add<T>(ComplexGraphType<T> complexGraphType)
        {
            // propertyIds is required, but the non-null wrapper covers only the list itself, so an
            // empty list or null items inside it still pass validation.
            complexGraphType.Field<ExportTemplateDataType>("exportTemplateData",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<ExportEntityEnum>>
                    {
                        Name = "entity",
                        Description = "Entity you want to fetch properties for"
                    },
                    new QueryArgument<NonNullGraphType<ListGraphType<StringGraphType>>>
                    {
                        Name = "propertyIds",
                        Description = "The ids of the properties you want to export"
                    },
                    new QueryArgument<ListGraphType<StringGraphType>>
                    {
                        Name = "entityIds",
                        Description = "The ids of the entities you want to export"
                    }
                ),
                resolve: context => _serviceProvider.GetService<ExportTemplateHandler>().GetExportTemplateDataAsync(context)
            );

            // entityIds is nullable here as well, so a request may leave it out entirely and the
            // handler receives no value for it.
            complexGraphType.Field<ExportTemplateDataType>("exportTemplateDataWithId",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<StringGraphType>>
                    {
                        Name = "id",
                        Description = "Id of the template you want to export"
                    },
                    new QueryArgument<ListGraphType<StringGraphType>>
                    {
                        Name = "entityIds",
                        Description = "The ids of the entities you want to export"
                    }
                ),
                resolve: context => _serviceProvider.GetService<ExportTemplateHandler>().GetExportTemplateDataWithIdAsync(context)
            );

            // Only the entity type is accepted; this list field has no paging or sorting argument.
            complexGraphType.Field<ListGraphType<ExportTemplateType>>("exportTemplates",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<ExportEntityEnum>>
                    {
                        Name = "entity",
                        Description = "Entity you want to fetch properties for"
                    }
                ),
                resolve: context => _serviceProvider.GetService<ExportTemplateHandler>().GetExportTemplatesAsync(context)
            );
        }
    }
}
