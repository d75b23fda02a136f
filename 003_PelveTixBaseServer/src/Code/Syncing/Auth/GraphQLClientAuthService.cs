/*
 * Binds the shared GraphQL client base class to the auth client interface; the constructor hands
 * the API URL, logger and optional token settings to the base and adds no behavior.
 */
using GraphQL.Client;
using GraphQL.Common.Request;
using IdentityModel.Client;
using Microsoft.EntityFrameworkCore.Internal;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;
using PelveTix.Base.Server.Code.GraphQLClients;

// ReSharper disable once CheckNamespace
namespace PelveTix.Base.Server.Code.Syncing.Auth
{
    public class GraphQLClientAuthService : GraphQLClientService, IGraphQLClientAuthService
    {
        public GraphQLClientAuthService(string apiUrl, ILogger memoryLogger, AuthApiTokenSettings authApiTokenSettings = null)
            : base(apiUrl, memoryLogger, authApiTokenSettings)
        {
        }
    }
}
