/*
 * Creates and checks JWTs signed with HMAC-SHA256 under one symmetric key built from the Secret
 * constant. VerifyAccessToken only inspects header and payload fields: algorithm, type, lifetime
 * with a wide skew allowance, and presence of iss and aud. It returns a CustomResponseError whose
 * type is Success when all of these pass. ValidateToken and GetSecurityToken let
 * JwtSecurityTokenHandler check the signature and lifetime with no skew while ignoring issuer and
 * audience, and ValidateToken also demands a non-empty userid claim. CreateUserJWT issues the
 * tokens these methods read.
 */
using Microsoft.IdentityModel.Tokens;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using System.Text;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Shared.Server.Authorization
{
    public class JWTHelper
    {
        public const string Secret = "PLACEHOLDER_JWT_SIGNING_SECRET_32B";
        public const string Issuer = "PelveTix.Auth";
        public const string Audience = "https://vendor.example";

        /// <summary>
        /// Verify that the access token is valid so we have NOT been exposed to a phishing attack
        /// </summary>
        /// <param name="jwtTokenString">JWT security token</param>
        /// <param name="now">Most likely: DateTime.UtcNow</param>
        /// <returns></returns>
        public static CustomResponseError VerifyAccessToken(string jwtTokenString, System.DateTime now)
        {
            // Skew in minutes, applied to both lifetime bounds: with ValidTo 12:00 a check at
            // 12:55 passes and one at 12:56 fails.
            const int maxClockSkew = 55;

            JwtSecurityToken token;

            try
            {
                // Any text that does not parse as a compact JWT lands in the first catch and gives
                // InvalidJWT.
                token = new JwtSecurityToken(jwtTokenString);
            }
            catch (System.Exception)
            {
                return new CustomResponseError(ResponseErrorType.Unauthorized_VerifyAccessToken_InvalidJWT, "The token is not a JWT!");
            }

            try
            {
                var header = token.Header;
                // Ordinal, case-sensitive comparison; either RS256 or HS256 passes, so tokens from
                // CreateUserJWT are accepted here. An exception thrown while reading the header or
                // payload is caught below and reported as UnexpectedError.
                if (!header.Alg.Equals("RS256") && !header.Alg.Equals("HS256"))
                {
                    return new CustomResponseError(ResponseErrorType.Unauthorized_VerifyAccessToken_HeaderInvalidError, "The token header is invalid. Signature algoritm  must be of type RS256.");
                }
                if (!header.Typ.Equals("JWT"))
                {
                    return new CustomResponseError(ResponseErrorType.Unauthorized_VerifyAccessToken_HeaderInvalidError, "The token header is invalid. Mime type must be of type JWT.");
                }

                var payload = token.Payload;
                // ValidTo and ValidFrom are compared to now without regard to DateTime.Kind, so
                // the caller should pass a UTC time.
                if (payload.ValidTo.AddMinutes(maxClockSkew) < now)
                {
                    return new CustomResponseError(ResponseErrorType.Unauthorized_VerifyAccessToken_PayloadValidToError, "The token payload valid to had failed! The token has expired!");
                }
                // A ValidFrom of DateTime.MinValue is skipped, so a token without a not-before
                // time passes. Otherwise, with ValidFrom 10:00 the token is accepted from 09:05.
                if (payload.ValidFrom != System.DateTime.MinValue)
                {
                    if (payload.ValidFrom.AddMinutes(maxClockSkew * -1) > now)
                    {
                        return new CustomResponseError(ResponseErrorType.Unauthorized_VerifyAccessToken_PayloadValidFromError, "The token payload valid from had failed! The token is to early to use!");
                    }
                }

                // Only the presence of these claims is checked; their values are not compared with
                // the Issuer or Audience constants.
                var issuer = payload.Claims.FirstOrDefault(x => x.Type == "iss");
                var audience = payload.Claims.FirstOrDefault(x => x.Type == "aud");

                if (issuer == null || audience == null)
                {
                    return new CustomResponseError(ResponseErrorType.Unauthorized_VerifyAccessToken_PayloadInvalidParams, "The token payload has some invalid params!");
                }

                // Success carries an empty message and subcode 0.
                return new CustomResponseError(ResponseErrorType.Success);
            }
            catch (System.Exception)
            {
                return new CustomResponseError(ResponseErrorType.Unauthorized_VerifyAccessToken_UnexpectedError, "The token verification has some unexpected errors!");
            }
        }

        /// <summary>
        /// True: if valid token
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public static bool ValidateToken(string token)
        {
            // Overload for callers who only need the yes/no answer; the message is discarded.
            string errorMessage = string.Empty;

            return ValidateToken(token, out errorMessage);
        }

        public static bool ValidateToken(string token, out string errorMessage)
        {
            try
            {
                // Null or empty input returns before any parsing and sets its own message.
                if (String.IsNullOrEmpty(token))
                {
                    errorMessage = "Token is empty!";
                    return false; //no token no valid
                }

                var handler = new JwtSecurityTokenHandler();
                // All three methods derive the key bytes the same way from Secret. Changing the
                // encoding or the constant in one of them makes tokens from the others fail
                // validation.
                var key = new SymmetricSecurityKey(Encoding.Default.GetBytes(Secret));

                // ClockSkew zero rejects a token the moment its expiry passes, unlike the
                // 55-minute allowance above. A bad signature or an expired lifetime throws, and
                // the exception is caught below.
                handler.ValidateToken(token, new TokenValidationParameters
                {
                    ValidateIssuerSigningKey = true,
                    IssuerSigningKey = key,
                    ValidateIssuer = false, //not checking user id here so not valid
                    ValidateAudience = false, //not checking user id here so not valid
                    ClockSkew = System.TimeSpan.Zero,
                }, out SecurityToken validatedToken);

                // AccessToken is valid
                var t = (JwtSecurityToken)validatedToken;

                //also see: JwtClaimTypes.Subject
                var userId = t.Claims.FirstOrDefault(x => x.Type == "userid");
                // CreateUserJWT does not add this claim itself, so its callers must supply a
                // userid claim with a non-empty value for the token to pass here.
                if (userId == null || string.IsNullOrEmpty(userId.Value))
                {
                    errorMessage = "UserId claim type is missing!";
                    return false;
                }

                errorMessage = string.Empty;
                return true;
            }
            catch (Microsoft.IdentityModel.Tokens.SecurityTokenValidationException e)
            {
                // Each catch returns false and copies the exception text, so callers can tell
                // failures apart only by the message.
                errorMessage = e.Message;
                return false;
            }
            catch (System.ArgumentException e)
            {
                errorMessage = e.Message;
                return false;
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                return false; // JWT Token verification failed! (Not valid anymore)
            }
        }

        /// <summary>
        /// Runs the same signature and lifetime checks as ValidateToken, without the userid rule.
        /// Empty input or any failure gives null, and the exception text is not returned.
        /// </summary>
        public static JwtSecurityToken GetSecurityToken(string token)
        {
            try
            {
                if (String.IsNullOrEmpty(token))
                {
                    return null; //no token no valid
                }

                var handler = new JwtSecurityTokenHandler();
                var key = Encoding.Default.GetBytes(Secret);

                handler.ValidateToken(token, new TokenValidationParameters
                {
                    ValidateIssuerSigningKey = true,
                    IssuerSigningKey = new SymmetricSecurityKey(key),
                    ValidateIssuer = false, //not checking user id here so not valid
                    ValidateAudience = false, //not checking user id here so not valid
                    ClockSkew = System.TimeSpan.Zero,
                }, out SecurityToken validatedToken);

                // For a compact JWT the handler yields a JwtSecurityToken, which is what this cast
                // expects.
                return (JwtSecurityToken)validatedToken;
            }
            catch (Microsoft.IdentityModel.Tokens.SecurityTokenValidationException e)
            {
                var errorMessage = e.Message;
                return null;
            }
            catch (System.ArgumentException e)
            {
                var errorMessage = e.Message;
                return null;
            }
            catch (System.Exception e)
            {
                var errorMessage = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Create user jwt
        /// </summary>
        /// <param name="claims"></param>
        /// <param name="minutesValid"></param>
        /// <returns></returns>
        public static string CreateUserJWT(System.Collections.Generic.IEnumerable<System.Security.Claims.Claim> claims, int minutesValid)
        {
            // The algorithm URI is HMAC-SHA256, so the header algorithm is HS256. Issued-at and
            // expiry each read the clock separately. With minutesValid 30, the expiry is about 30
            // minutes after issue; a negative value yields a token that has already expired.
            var authHandler = new JwtSecurityTokenHandler();
            var jwtToken = authHandler.CreateJwtSecurityToken(Issuer, Audience, new ClaimsIdentity(claims),
                issuedAt: System.DateTime.UtcNow,
                expires: System.DateTime.UtcNow.AddMinutes(minutesValid),
                signingCredentials: new SigningCredentials(new SymmetricSecurityKey(System.Text.Encoding.Default.GetBytes(Secret)), "http://www.w3.org/2001/04/xmldsig-more#hmac-sha256")
            );

            // Serialises to the compact header.payload.signature form that the methods above
            // parse.
            return authHandler.WriteToken(jwtToken);
        }
    }
}
