/*
 * Registers three mutation fields on whatever GraphQL type is passed to Add: adding, updating and
 * deleting advanced filter templates, each returning a boolean. The resolvers hold no logic of
 * their own. When a field is executed, its resolver asks the stored service provider for an
 * AdvancedFilterHandler and passes it the whole resolution context, so the handler reads the
 * arguments. Because the lookup happens inside the lambdas, registering the fields never
 * constructs a handler.
 */
using System;
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Server.GraphQLHandlers;
using PelveTix.Base.Server.Models.AdvancedFilter;
using PelveTix.Shared.Server.GraphQL.Actions;

namespace PelveTix.Base.Server.GraphQLActions.AdvancedFilter
{
    public class AdvancedFilterMutation : IBaseMutation
    {
        /// <summary>
        /// Stored so each resolver can look up its handler at execution time; GetService returns
        /// null for an unregistered type, so a missing registration shows up as a null reference
        /// when the field runs.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;
        public AdvancedFilterMutation(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public void Add<T>(ComplexGraphType<T> complexGraphType)
        {
            // The input argument is wrapped in NonNullGraphType, so GraphQL validation rejects a
            // request that omits it before the handler is called.
            complexGraphType.Field<BooleanGraphType>("addAdvancedFilterTemplate",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<AdvancedFilterTemplateAddInputType>>() { Name = "input" }
                ),
                resolve: context => _serviceProvider.GetService<AdvancedFilterHandler>().AddAsync(context)
            );

            complexGraphType.Field<BooleanGraphType>("updateAdvancedFilterTemplate",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<AdvancedFilterTemplateUpdateInputType>>() { Name = "input" }
                ),
                resolve: context => _serviceProvider.GetService<AdvancedFilterHandler>().UpdateAsync(context)
            );

            // Delete takes only a required string id instead of an input object, so the handler
            // finds the target by that id alone.
            complexGraphType.Field<BooleanGraphType>("deleteAdvancedFilterTemplate",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<StringGraphType>> { Name = "id" }
                ),
                resolve: context => _serviceProvider.GetService<AdvancedFilterHandler>().DeleteAsync(context)
            );
        }

        private object Add<T>(ResolveFieldContext<T> context)
        {
            return _serviceProvider.GetService<AdvancedFilterHandler>().AddAsync(context);
        }

        private object Update<T>(ResolveFieldContext<T> context)
        {
            return _serviceProvider.GetService<AdvancedFilterHandler>().UpdateAsync(context);
        }

        private object Delete<T>(ResolveFieldContext<T> context)
        {
            return _serviceProvider.GetService<AdvancedFilterHandler>().DeleteAsync(context);
        }
    }
}
