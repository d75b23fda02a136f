/*
 * Authenticates GraphQL subscription connections from the connection-init message rather than from
 * HTTP headers. Only GQL_CONNECTION_INIT is examined, and only when bearer protection or token
 * validation is enabled. The Authorization value in the message payload supplies the token, which
 * must pass whichever checks are switched on. A principal holding a single "token" claim is then
 * set on the current HttpContext and stored under "user" in the message properties. A failing
 * check returns without setting a user.
 */
using System;
using System.Collections.Concurrent;
using System.Security.Claims;
using System.Threading.Tasks;
using GraphQL.Server.Transports.Subscriptions.Abstractions;
using Microsoft.AspNetCore.Http;
using PelveTix.Shared.Server.Authorization;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server.Authorization
{
    /// <summary>
    /// Directly handle subscription requests for authentication
    /// </summary>
    public class SubscriptionInitializer : IOperationMessageListener
    {
        private readonly IHttpContextAccessor _contextAccessor;
        private readonly AuthSettings _authSettings;

        public SubscriptionInitializer(IHttpContextAccessor httpContextAccessor, AppSettings appSettings)
        {
            _contextAccessor = httpContextAccessor;
            _authSettings = appSettings.AuthSettings;
        }

        public Task BeforeHandleAsync(MessageHandlingContext context)
        {
            if (context.Terminated)
                return Task.FromResult(0);

            var message = context.Message;
            if(message.Type == MessageType.GQL_CONNECTION_INIT)
            {
                if (_authSettings.GraphQLAccessTokenBearerProtectionEnabled || _authSettings.ValidateToken)
                {
                    var authCfg = message.Payload?.GetValue("Authorization")?.ToString();
                    // Contains matches "Bearer" anywhere in the value, not only as a prefix.
                    if (string.IsNullOrEmpty(authCfg) || !authCfg.Contains("Bearer"))
                    {
                        return Task.FromResult(0);
                    }

                    // Replace removes every "Bearer " occurrence; "Bearer abc" yields "abc".
                    var token = authCfg.Replace("Bearer ", "");
                    if (string.IsNullOrEmpty(token))
                    {
                        return Task.FromResult(0);
                    }

                    // Here the access token check follows
                    // GraphQLAccessTokenBearerProtectionEnabled, not AuthModeType as in the HTTP
                    // middleware.
                    if (_authSettings.GraphQLAccessTokenBearerProtectionEnabled)
                    {
                        var tokenError = GraphQLBearerTokenHelper.VerifyAccessToken(token, DateTime.UtcNow);
                        if (tokenError.Code != 0)
                        {
                            return Task.FromResult(0);
                        }
                    }

                    if (_authSettings.ValidateToken)
                    {
                        var isTokenValid = GraphQLBearerTokenHelper.ValidateToken(token);
                        if (isTokenValid == false)
                        {
                            return Task.FromResult(0);
                        }
                    }

                    // define the user and set the properties
                    _contextAccessor.HttpContext.User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim("token", token) }));
                    var user = _contextAccessor.HttpContext.User;
                    context.Properties["user"] = user; // add the user claims => could be used later
                    return Task.FromResult(true);
                }
            }
            return Task.FromResult(0);
        }      

        /// <summary>
        /// Does no work on the message itself; authentication happens only in BeforeHandleAsync.
        /// </summary>
        public Task HandleAsync(MessageHandlingContext context)
        {
            return Task.CompletedTask;
        }

        public Task AfterHandleAsync(MessageHandlingContext context)
        {
            return Task.CompletedTask;
        }
    }
}
