/*
 * Checks a GraphQL subscription request's caller by reading the "token" claim from the current
 * HTTP user and passing it to GraphQLBearerTokenHelper. Each failure adds an ExecutionError whose
 * message and Code share one SharedErrorKeys value, then throws to stop the subscription.
 */
using GraphQL;
using GraphQL.Subscription;
using System;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Server.Authorization;

namespace PelveTix.Shared.Server.Helpers
{
    public class SubscriptionHelper
    {
        private readonly IHttpContextAccessor _httpContextAccessor;

        public SubscriptionHelper(IHttpContextAccessor httpContextAccessor)
        {
            _httpContextAccessor = httpContextAccessor;
        }

        public void ValidateToken(ResolveEventStreamContext context)
        {
            ClaimsPrincipal claimsPrincipal = _httpContextAccessor.HttpContext.User;
            // A missing claim yields null through the null-conditional, so absent and empty tokens
            // take the same branch.
            string token = claimsPrincipal.FindFirst("token")?.Value;
            if(string.IsNullOrEmpty(token))
            {
                context.Errors.Add(new ExecutionError(SharedErrorKeys.MissingBearerToken)
                {
                    Code = SharedErrorKeys.MissingBearerToken,
                });
                // The error is added before throwing so the context keeps the coded key.
                throw new Exception("Missing bearer token!");
            }
            bool isValid = GraphQLBearerTokenHelper.ValidateToken(token);
            if(!isValid)
            {
                context.Errors.Add(new ExecutionError(SharedErrorKeys.InvalidBearerToken)
                {
                    Code = SharedErrorKeys.InvalidBearerToken,
                });
                throw new Exception("Token validation failed!");
            }
        }
    }
}
