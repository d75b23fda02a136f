/*
 * Adds two read-only query fields to a given GraphQL type: saved advanced filter templates and the
 * filter conditions available. Both are scoped by a required entity enum argument. Each resolver
 * gets an AdvancedFilterHandler from the injected service provider at query time and passes it the
 * full context. Argument extraction and data access are left to the handler's
 * GetAdvancedFilterTemplatesAsync and GetConditionsAsync.
 */
using System;
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Server.GraphQLHandlers;
using PelveTix.Base.Server.Models.AdvancedFilter;
using PelveTix.Shared.Server.GraphQL.Actions;
using PelveTix.Shared.Server.GraphQL.Models.AdvancedFilter;

namespace PelveTix.Base.Server.GraphQLActions.AdvancedFilter
{
    public class AdvancedFilterQuery : IBaseQuery
    {
        /// <summary>
        /// Used inside the resolver lambdas, so no handler is created until a field is actually
        /// queried.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;

        public AdvancedFilterQuery(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public void Add<T>(ComplexGraphType<T> complexGraphType)
        {
            // The entity argument is a non-null AdvancedFilterEntityEnum, so a missing value, or
            // one not declared in that enum, fails validation before the handler runs.
            complexGraphType.Field<ListGraphType<AdvancedFilterTemplateType>>("advancedFilterTemplates",
               arguments: new QueryArguments(
                   new QueryArgument<NonNullGraphType<AdvancedFilterEntityEnum>> { Name = "entity", Description = "Entity you want to fetch properties for" }
               ),
               resolve: context => _serviceProvider.GetService<AdvancedFilterHandler>().GetAdvancedFilterTemplatesAsync(context)
           );

            // This field takes the same entity argument as the templates field but goes to
            // GetConditionsAsync and returns AdvancedFilterConditionType items instead.
            complexGraphType.Field<ListGraphType<AdvancedFilterConditionType>>("advancedFilterConditions",
               arguments: new QueryArguments(
                   new QueryArgument<NonNullGraphType<AdvancedFilterEntityEnum>> { Name = "entity", Description = "Entity you want to fetch conditions for" }
               ),
               resolve: context => _serviceProvider.GetService<AdvancedFilterHandler>().GetConditionsAsync(context)
           );
        }

        private object GetAdvancedFilterTemplates<T>(ResolveFieldContext<T> context) => _serviceProvider.GetService<AdvancedFilterHandler>().GetAdvancedFilterTemplatesAsync(context);

        private object GetConditions<T>(ResolveFieldContext<T> context) => _serviceProvider.GetService<AdvancedFilterHandler>().GetConditionsAsync(context);
    }
}
