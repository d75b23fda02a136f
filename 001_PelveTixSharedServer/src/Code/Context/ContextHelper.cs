/*
 * Resolves per-request authorization for GraphQL resolvers and lists the keys of a resolver's
 * input argument. ResolveAuthContext reads the active tenant from the TenantId header of the
 * request's user context. It then checks that the caller belongs to that tenant, using the
 * authenticated user's claims if there are any and otherwise a bearer token read from the
 * Authorization header. The user id is taken from the "userid" claim. Every rejection is a
 * CustomValidationException carrying a shared error key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;

using GraphQL.Types;

using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Server.Authorization;

namespace PelveTix.Shared.Server.Code.Context
{
  public static class ContextHelper
  {
    #region "methods"

    #region public

    public static List<string> GetInputArguments<T>(ResolveFieldContext<T> context)
    {
      // Returns only the keys of the "input" argument, so input {name, price} yields ["name",
      // "price"]; an "input" value of another non-null type fails the cast.
      return ((Dictionary<string, object>)context.Arguments["input"]).Select(x => x.Key).ToList();
    }

    public static AuthorizationUserContext ResolveAuthContext<T>(this ResolveFieldContext<T> context)
    {
      AuthorizationUserContext model = new AuthorizationUserContext();
      // With no GraphQLUserContext the model comes back empty, with no tenant or user id set and
      // no checks made.
      if(context.UserContext != null && context.UserContext is GraphQLUserContext)
      {
        model.UserContext = context.UserContext as GraphQLUserContext;
        model.ActiveTenantId = (string)model.UserContext.HeaderDictionary["TenantId"];

        // An authenticated user with claims is checked directly; otherwise the raw bearer token is
        // validated and decoded below.
        if(model.UserContext.User.Claims.Any())
        {
          List<string> tenantIds = model.UserContext.User.Claims.Where(x => x.Type == "tid").Select(x => x.Value).ToList();
          if(!tenantIds.Contains(model.ActiveTenantId))
          {
            throw new CustomValidationException("Current user has no connection to requested tenant id: " + model.ActiveTenantId, new List<string>
            {
              SharedErrorKeys.UserNoConnectionToTenant
            });
          }

          // The user id stays null if no "userid" claim exists.
          Claim userIdClaim = model.UserContext.User.Claims.FirstOrDefault(x => x.Type == "userid");
          model.UserId = userIdClaim?.Value;
        }
        else
        {
          string authHeader = model.UserContext.HeaderDictionary["Authorization"];
          if(!string.IsNullOrEmpty(authHeader))
          {
            try
            {
              string authorizationHeader = authHeader.ToString();
              // "Bearer abc" splits into two parts; an extra space produces three parts and counts
              // as a missing token.
              string[] authorizationHeaderWithBeare = authorizationHeader.Split(' ');
              if(authorizationHeaderWithBeare.Length == 2)
              {
                // The token must pass validation before it is decoded, since the JwtSecurityToken
                // constructor only parses it.
                if(!GraphQLBearerTokenHelper.ValidateToken(authorizationHeaderWithBeare[1]))
                {
                  throw new CustomValidationException("Invalid bearer token", new List<string>
                  {
                    SharedErrorKeys.InvalidBearerToken
                  });
                }

                System.IdentityModel.Tokens.Jwt.JwtSecurityToken token =
                  new System.IdentityModel.Tokens.Jwt.JwtSecurityToken(authorizationHeaderWithBeare[1]);

                List<Claim> claims = token.Claims.ToList();
                // Tokens with a client_id claim need a scope claim but skip the tenant check;
                // other tokens must list the active tenant among their "tid" claims.
                if(claims.Any(x => x.Type == "client_id"))
                {
                  Claim scopeClaim = claims.FirstOrDefault(x => x.Type == "scope");
                  if(scopeClaim == null)
                  {
                    throw new CustomValidationException("Current client has no scope!", new List<string>
                    {
                      SharedErrorKeys.MissingClientScope
                    });
                  }
                }
                else
                {
                  List<string> tenantIds = claims.Where(x => x.Type == "tid").Select(x => x.Value).ToList();
                  if(!tenantIds.Contains(model.ActiveTenantId))
                  {
                    throw new CustomValidationException("Current user has no connection to requested tenant id: " + model.ActiveTenantId, new List<string>
                    {
                      SharedErrorKeys.UserNoConnectionToTenant
                    });
                  }
                }

                Claim userIdClaim = claims.FirstOrDefault(x => x.Type == "userid");
                model.UserId = userIdClaim?.Value;
              }
              else
              {
                throw new CustomValidationException("Missing bearer token in request", new List<string>
                {
                  SharedErrorKeys.MissingBearerToken
                });
              }
            }
            catch(Exception)
            {
              // Any exception raised in the try block, including the scope and tenant errors
              // above, is replaced by this invalid-bearer-token error.
              throw new CustomValidationException("Invalid bearer token", new List<string>
              {
                SharedErrorKeys.InvalidBearerToken
              });
            }
          }
          else
          {
            throw new CustomValidationException("Missing bearer token in request", new List<string>
            {
              SharedErrorKeys.MissingBearerToken
            });
          }
        }
      }

      return model;
    }

    #endregion

    #endregion
  }
}
