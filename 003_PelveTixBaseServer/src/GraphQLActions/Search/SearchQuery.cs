/*
 * Registers a single search field that takes required text and limit arguments and returns a list
 * of search results. The results come from SearchHandler, which is fetched from the service
 * provider each time the field resolves.
 */
using System;
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Server.GraphQLHandlers;
using PelveTix.Base.Server.Models.Search;
using PelveTix.Shared.Server.GraphQL.Actions;

namespace PelveTix.Base.Server.GraphQLActions.Search
{
    public class SearchQuery : IBaseQuery
    {
        private readonly IServiceProvider _serviceProvider;

        public SearchQuery(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public void Add<T>(ComplexGraphType<T> complexGraphType)
        {
            // Neither argument is range-checked here. An empty text string or a zero or negative
            // limit passes GraphQL validation and reaches GetSearchResult unchanged.
            complexGraphType.Field<ListGraphType<SearchType>>("search",
                arguments: new QueryArguments(new QueryArgument<NonNullGraphType<StringGraphType>>
                    {
                        Name = "text",
                        Description = "Search text"
                    },
                    new QueryArgument<NonNullGraphType<IntGraphType>>
                    {
                        Name = "limit",
                        Description = "How many lines to take"
                    }),
                resolve: context => _serviceProvider.GetService<SearchHandler>().GetSearchResult(context)
            );
        }
    }
}
