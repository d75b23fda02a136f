/*
 * Resolves a text search by reading "text", "limit" and the active tenant id from the
 * ResolveFieldContext and returning SearchAppService's results in a completed task.
 */
using GraphQL.Types;
using System.Collections.Generic;
using System.Threading.Tasks;
using PelveTix.Base.Core.Models.Search;
using PelveTix.Base.Server.AppServices;
using PelveTix.Shared.Server.Code.Context;

namespace PelveTix.Base.Server.GraphQLHandlers
{
    public class SearchHandler
    {
        private readonly SearchAppService _searchAppService;

        public SearchHandler(SearchAppService searchAppService)
        {
            _searchAppService = searchAppService;
        }
        public Task<IEnumerable<GetSearchModel>> GetSearchResult<T>(ResolveFieldContext<T> context)
        {
            string text = context.GetArgument<string>("text");
            // Without a "limit" argument, 100 is passed, and "text" is null when absent. Nothing
            // is caught here, so exceptions propagate.
            int limit = context.GetArgument<int>("limit", 100);
            string currentTenantId = context.ResolveAuthContext().ActiveTenantId;
            return Task.FromResult(_searchAppService.GetSearchResult(text, limit, currentTenantId));
        }
    }
}
