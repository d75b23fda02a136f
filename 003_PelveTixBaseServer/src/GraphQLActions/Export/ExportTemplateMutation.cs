/*
 * Adds add, update and delete mutation fields for export templates to the given GraphQL type. Each
 * field reports its outcome only as a boolean rather than returning a template. Every resolver
 * fetches ExportTemplateHandler from the service provider at resolution time and passes it the
 * full resolve context.
 */
using System;
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Server.GraphQLHandlers;
using PelveTix.Base.Server.Models.Export;
using PelveTix.Shared.Server.GraphQL.Actions;

namespace PelveTix.Base.Server.GraphQLActions.Export
{
    public class ExportTemplateMutation : IBaseMutation
    {
        private readonly IServiceProvider _serviceProvider;

        public ExportTemplateMutation(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public void Add<T>(ComplexGraphType<T> complexGraphType)
        {
            // Add and update differ only in their input type. The non-null wrapper makes a missing
            // input a validation error before AddAsync or UpdateAsync is ever called.
            complexGraphType.Field<BooleanGraphType>("addExportTemplate", 
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<ExportTemplateAddInputType>>{ Name = "input" }
                ),
                resolve: context => _serviceProvider.GetService<ExportTemplateHandler>().AddAsync(context));

            complexGraphType.Field<BooleanGraphType>("updateExportTemplate", 
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<ExportTemplateUpdateInputType>>{ Name = "input" }
                ),
                resolve: context => _serviceProvider.GetService<ExportTemplateHandler>().UpdateAsync(context));

            complexGraphType.Field<BooleanGraphType>("deleteExportTemplate",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<StringGraphType>>{ Name = "id" }
                ),
                resolve: context => _serviceProvider.GetService<ExportTemplateHandler>().DeleteAsync(context));
        }
    }
}
