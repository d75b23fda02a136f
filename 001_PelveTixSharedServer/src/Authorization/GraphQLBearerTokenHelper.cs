/*
 * Checks and issues JWT bearer tokens. VerifyAccessToken only inspects a token's structure,
 * header, lifetime and issuer and audience claims without checking its signature, and returns a
 * CustomResponseError whose type is Success when every check passes. ValidateToken checks the
 * signature: HS256 tokens against the Secret constant, and all other algorithms against signing
 * keys fetched from the auth server's OpenID discovery document. CreateUserJWTToken signs with
 * that same Secret under HMAC-SHA256, so the tokens it produces take the HS256 branch of
 * ValidateToken.
 */
using System;
using System.Linq;
using System.Security.Claims;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using Microsoft.IdentityModel.Protocols;
using Microsoft.IdentityModel.Tokens;
using Microsoft.IdentityModel.Protocols.OpenIdConnect;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Shared.Server.Authorization
{
    public class GraphQLBearerTokenHelper
    {
        /// <summary>
        /// HMAC key shared by CreateUserJWTToken and the HS256 branch of ValidateToken; changing it
        /// makes every token issued earlier fail validation.
        /// </summary>
        private const string Secret = "PLACEHOLDER_SIGNING_SECRET_VALUE_0000";
        public const string Issuer = "PelveTix.Auth";

        public static CustomResponseError VerifyAccessToken(string jwtTokenString, DateTime now)
        {
            // Grace period in minutes: with ValidTo at 12:00, a now of 12:54 passes and 12:56
            // fails; with ValidFrom at 13:00, a now of 12:05 or later passes.
            int minutesOffset = 55;

            JwtSecurityToken token;

            try
            {
                // Input that is not a compact JWT makes this constructor throw, and the exception
                // is reported as InvalidJWT.
                token = new JwtSecurityToken(jwtTokenString);
            }
            catch (Exception)
            {
                return new CustomResponseError(ResponseErrorType.Unauthorized_VerifyAccessToken_InvalidJWT, "The token is not a JWT!");
            }

            try
            {
                var header = token.Header;
                // A header without alg or typ throws here, and the outer catch reports it as
                // UnexpectedError.
                if (!header.Alg.Equals("RS256") && !header.Alg.Equals("HS256"))
                {
                    return new CustomResponseError(ResponseErrorType.Unauthorized_VerifyAccessToken_HeaderInvalidError, "The token header is invalid. Signature algoritm  must be of type RS256.");
                }
                else if (!header.Typ.Equals("JWT"))
                {
                    return new CustomResponseError(ResponseErrorType.Unauthorized_VerifyAccessToken_HeaderInvalidError, "The token header is invalid. Mime type must be of type JWT.");
                }

                var payload = token.Payload;
                // ValidTo and ValidFrom are UTC, so callers should pass now in UTC.
                if (payload.ValidTo.AddMinutes(minutesOffset) < now)
                {
                    return new CustomResponseError(ResponseErrorType.Unauthorized_VerifyAccessToken_PayloadValidToError, "The token payload valid to had failed! The token has expired!");
                }
                else if (payload.ValidFrom.AddMinutes(minutesOffset * (-1)) > now)
                {
                    return new CustomResponseError(ResponseErrorType.Unauthorized_VerifyAccessToken_PayloadValidFromError, "The token payload valid from had failed! The token is to early to use!");
                }

                // Only the presence of these claims is checked, not their values.
                var issuerClaim = payload.Claims.FirstOrDefault(x => x.Type == "iss");
                var audienceClaim = payload.Claims.FirstOrDefault(x => x.Type == "aud");
                if (issuerClaim == null || audienceClaim == null)
                {
                    return new CustomResponseError(ResponseErrorType.Unauthorized_VerifyAccessToken_PayloadInvalidParams, "The token payload has some invalid params!");
                }
            } catch (Exception)
            {
                return new CustomResponseError(ResponseErrorType.Unauthorized_VerifyAccessToken_UnexpectedError, "The token verification has some unexpected errors!");
            }  

            // Success is signalled by the Success type with an empty message, so callers must test
            // the type rather than null.
            return new CustomResponseError(ResponseErrorType.Success, "");
        }

        public static bool ValidateToken(string token)
        {
            try
            {
                var jwtToken = new JwtSecurityToken(token);
                var issuerClaim = jwtToken.Payload.Claims.FirstOrDefault(x => x.Type == "iss");
                var audienceClaim = jwtToken.Payload.Claims.FirstOrDefault(x => x.Type == "aud");
                var handler = new JwtSecurityTokenHandler();
                // Only an exact HS256 match uses the shared secret; any other alg goes through
                // discovery.
                if (jwtToken.Header.Alg.Equals("HS256"))
                {
                    byte[] key = System.Text.Encoding.Default.GetBytes(Secret);
                    TokenValidationParameters validationParameters = new TokenValidationParameters
                    {
                        ValidateIssuer = false,
                        ValidateAudience = false,
                        ValidateLifetime = true,
                        ValidateIssuerSigningKey = true,
                        IssuerSigningKey = new SymmetricSecurityKey(key)
                    };
                    // The handler throws on any failure, so reaching the return means the token
                    // passed; the resulting principal is discarded.
                    handler.ValidateToken(token, validationParameters, out var _);
                    return true;
                } else
                {
                    var idpDiscoveryAddress = string.Format("{0}/.well-known/openid-configuration", AppSettingsHelper.GetAppSettings().AuthSettings.AuthServerUrl);
                    // A new manager is built on every call, so the discovery document is fetched
                    // again each time.
                    var manager = new ConfigurationManager<OpenIdConnectConfiguration>(
                        idpDiscoveryAddress,
                        new OpenIdConnectConfigurationRetriever()
                    );

                    // Blocks until the fetch completes; a network failure surfaces as an exception
                    // and the call returns false.
                    var discoveryDocument = manager.GetConfigurationAsync().Result;
                    handler.ValidateToken(token, new TokenValidationParameters()
                    {
                        ValidateIssuer = true,
                        ValidateAudience = true,
                        ValidateLifetime = false,
                        ValidateIssuerSigningKey = true,
                        IssuerSigningKeys = discoveryDocument.SigningKeys,
                        ValidIssuer = discoveryDocument.Issuer,
                        ValidAudience = audienceClaim.Value
                    }, out var _);
                    return true;
                }
            }
            catch (SecurityTokenValidationException errorSecurity)
            {
                var errorMessage = errorSecurity.Message;
                return false;
            }
            catch (ArgumentException argumentError)
            {
                var errorMessage = argumentError.Message;
                return false;
            }
            catch (Exception errorUnknown)
            {
                var errorMessage = errorUnknown.Message;
                return false;
            }
        }

        public static string CreateUserJWTToken(IEnumerable<Claim> claims, int minutesValid)
        {
            var tokenHandler = new JwtSecurityTokenHandler();
            var token = tokenHandler.CreateJwtSecurityToken(
                issuer: Issuer,
                audience: "https://issuer.example",
                subject: new ClaimsIdentity(claims),
                notBefore: DateTime.UtcNow,
                expires: DateTime.UtcNow.AddMinutes(minutesValid),
                signingCredentials: new SigningCredentials(new SymmetricSecurityKey(System.Text.Encoding.Default.GetBytes(Secret)), Microsoft.IdentityModel.Tokens.SecurityAlgorithms.HmacSha256Signature)
            );
            // Serializes the token to the compact header.payload.signature form.
            return tokenHandler.WriteToken(token);
        }
    }
}
