/*
 * Middleware that guards GraphQL HTTP requests with a bearer token. Requests whose path does not
 * contain "/graphql" pass untouched. So do WebSocket requests using the graphql-ws subprotocol,
 * and every request when the auth mode is NoProtection. Otherwise the Authorization header must be
 * present and split into exactly two space-separated parts. The second part must pass
 * VerifyAccessToken and, when ValidateToken is set, ValidateToken too. Any failure ends the
 * pipeline with a 401 and a JSON error body instead of calling the next middleware.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using PelveTix.Shared.Server.Authorization;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Authorization
{
    /// <summary>
    ///     Middleware for GraphQL Bearer Token validation
    /// </summary>
    public class GraphQLBearerTokenMiddleWare
    {
        private readonly RequestDelegate next;
        private readonly AuthSettings _authSettings;

        public GraphQLBearerTokenMiddleWare(RequestDelegate next, IConfiguration configuration)
        {
            this.next = next;

            var appCfgSection = configuration.GetSection("AppSettings");
            // Settings are read once, when the middleware is built, so later configuration changes
            // are not seen.
            _authSettings = appCfgSection.Get<AppSettings>().AuthSettings;
        }

        public Task Invoke(HttpContext context)
        {
            // This is a substring match, so paths such as /api/graphql/x are guarded too.
            if (context.Request.Path.Value.Contains("/graphql") == false)
                return next.Invoke(context);

            var authHeader = context.Request.Headers["Authorization"];

            if (context.WebSockets.IsWebSocketRequest && context.Request.Headers["Sec-WebSocket-Protocol"].ToString() == "graphql-ws")
                return next.Invoke(context);

            if (_authSettings.AuthModeType == AuthModeType.NoProtection)
                return next.Invoke(context);

            if (authHeader.Count <= 0)
            {
                context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                context.Response.ContentType = "application/json";
                context.Response.WriteAsync(CustomResponseErrorHelper.GetResponseErrorAsString(ResponseErrorType.BearerTokenRequestHeaderMiss, "Authorization Request Header is missing!"));
                return Task.FromResult(0);
            }
            
            var authHeaderAsStr = authHeader.ToString();
            string token = string.Empty;

            // A header that is present but empty skips the split and leaves the token empty for
            // VerifyAccessToken to judge.
            if (!string.IsNullOrEmpty(authHeaderAsStr))
            {
                // "Bearer abc" gives ["Bearer", "abc"]. A double space, or a token containing a
                // space, gives more than two parts and is rejected. The scheme word itself is not
                // checked.
                var arr = authHeaderAsStr.Split(' ');
                if (arr.Length != 2)
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    context.Response.ContentType = "application/json";
                    context.Response.WriteAsync(CustomResponseErrorHelper.GetResponseErrorAsString(ResponseErrorType.InvalidBearerTokenRequestHeader, "Invalid Authorization Header!"));
                    return Task.FromResult(0);
                }
                token = arr[1]; // take only the token | do not use the string "Bearer"
            }

            // A Code of 0 means no error; any other error is written back to the client as it is.
            var tokenError = GraphQLBearerTokenHelper.VerifyAccessToken(token, DateTime.UtcNow);
            if (tokenError.Code != 0)
            {
                context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                context.Response.ContentType = "application/json";
                context.Response.WriteAsync(CustomResponseErrorHelper.GetResponseErrorAsString(tokenError));
                return Task.FromResult(0);
            }

            if (_authSettings.ValidateToken)
            {
                var isTokenValid = GraphQLBearerTokenHelper.ValidateToken(token);
                if (isTokenValid == false) // token is not valid
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    context.Response.ContentType = "application/json";
                    context.Response.WriteAsync(CustomResponseErrorHelper.GetResponseErrorAsString(ResponseErrorType.ValidateTokenError, "Validate Token Error!"));
                    return Task.FromResult(0);
                }
            }

            return next.Invoke(context); // token ok
        }
    }
}
