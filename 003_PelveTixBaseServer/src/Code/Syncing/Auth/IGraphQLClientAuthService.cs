/*
 * Declares a filter that includes or excludes deleted users, and a client contract that runs a
 * GraphQL query with optional variables and returns the result typed as T.
 */
using System.Net.Http;
using GraphQL;
using GraphQL.Client;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using PelveTix.Base.Core;

namespace PelveTix.Base.Server.Code.Syncing.Auth
{
    public enum GraphQLUserSyncFilterEnum
    {
        ExcludeDeleted,
        IncludeDeleted
    }

    public interface IGraphQLClientAuthService
    {
        T GetQueryResult<T>(string query, object variables = null);
    }
}
