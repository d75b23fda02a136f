using System.Security.Claims;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Shared.Server.Helpers
{
    /// <summary>
    /// Static helpers for composing claim lists; inserts go to the front so frequently read claims
    /// are found early.
    /// </summary>
    public class ClaimHelper
    {
        /// <summary>
        /// Inserts a new claim in the first index hence adding priority. Typically we are inserting claims from auth services that uses
        /// OpenIdConnect and this claims types are the one used by the framerwork cookies etc. to determine is a user is logged.
        /// This improves our logon times with unnecessary amount of claims. Typically each login will add new claims to determine what they
        /// must do back on next login (e.g. when I clicked login I want to go to dashboard page etc.)
        /// </summary>
        public static void InsertClaim(List<Claim> claims, string type, string value)
        {
            var newClaim = new Claim(type, value);
            // Index 0 insertion means the most recently inserted claim comes first.
            claims.Insert(0, newClaim);
        }

        public static void RemoveAllOldClaimsWithType(List<Claim> claims, string type)
        {
            List<Claim> oldClaims = claims.Where(uc => uc.Type == type).ToList();
            if(oldClaims != null && oldClaims.Count > 0)
            {
                foreach(var oldClaim in oldClaims)
                {
                    claims.Remove(oldClaim);
                }
            }
        }

        public static void AddClaimIfNotExist(List<Claim>? claims, string type, string value, string? valueType = null, string? issuer = null)
        {
            // Duplicate detection runs before a null value becomes empty, so a null value never
            // matches an existing empty-string claim; claims must not be null despite the nullable
            // annotation.
            if(!claims.Any(x => x.Type == type && x.Value == value))
            {
                if(null == value)
                {
                    value = string.Empty;
                }
                // The four-argument Claim constructor is used whenever either valueType or issuer
                // is given.
                if(null == valueType && null == issuer)
                {
                    var claim = new Claim(type, value);
                    claims.Add(claim);
                }
                else
                {
                    var claim = new Claim(type, value, valueType, issuer);
                    claims.Add(claim);
                }
            }
        }

        public static void AddRangeOfClaims(List<Claim> claims, IEnumerable<Claim>? claimsToAdd)
        {
            if(null != claimsToAdd)
            {
                foreach(var claim in claimsToAdd)
                {
                    // Value type and issuer of the source claims are dropped.
                    AddClaimIfNotExist(claims, claim.Type, claim.Value, null, null);
                }
            }
        }

        /// <summary>
        /// Usefull for tidinfojson claim(s) custom logic in portal
        /// </summary>
        public static string? GetFirstClaimValueByType(IEnumerable<Claim> claims, string type)
        {
            var foundClaim = claims.Where(c => c.Type == type).FirstOrDefault();
            if(null != foundClaim)
            {
                return foundClaim.Value;
            }

            return null;
        }

        /// <summary>
        /// Get claims by type
        /// </summary>
        public static List<Claim> GetClaimsByType(IEnumerable<Claim> claims, string type)
        {
            var foundClaims = claims.Where(c => c.Type == type).ToList();
            return foundClaims;
        }

        /// <summary>
        /// Searches for claim type and adds them to userClaims if exist else do nothing
        /// </summary>
        public static void AddCurrentUserClaimIfFound(IEnumerable<Claim> currentUserClaims, string type, List<Claim> userClaims)
        {
            var oldClaims = GetClaimsByType(currentUserClaims, type);
            if(oldClaims != null && oldClaims.Any())
            {
                // Appends every claim of the type, including duplicates already present in
                // userClaims.
                userClaims.AddRange(oldClaims);
            }
        }

        /// <summary>
        /// Insert an authmode claim with specified value
        /// </summary>
        public static void AddAuthModeClaim(List<Claim> claims, string value)
        {
            // Removing first keeps exactly one authmode claim, at the front.
            RemoveAllOldClaimsWithType(claims, "authmode");
            InsertClaim(claims, "authmode", value);
        }

        /// <summary>
        /// Create a list of additional claims used by all legacy auth framework methods. 
        /// We are just inserting at the beginning of the list of claims so we get a performance boost on iteration of claims.
        /// These claims are those that actually determine weather a request is recognasible as Authenticated or not.
        /// </summary>
        public static IEnumerable<Claim> CreateAdditionalClaims(AppSettings appSettings, IEnumerable<Claim> currentUserClaims)
        {

            // Note: if IsPersistant is not set to true (which we are doing in the auth service actions methods like DoLoginCredentials
            // Then we will never receive these
            // Add Claims we always want and have latest
            List<Claim> claims = new List<Claim>();

            // Keep the old refresh start time if it exists so we know when the user first logged in.
            AddCurrentUserClaimIfFound(currentUserClaims, "refresh_start_utc", claims);

            // Any other auth mode gets no authmode claim and no OIDC claims copied.
            if(appSettings.AuthSettings.AuthModeType == AuthModeType.OpenIdConnect)
            {
                // ######## Add additional for at OIC or OAuth type logins ############
                AddAuthModeClaim(claims, "oic");

                // put claims beginning also with old claims to save performance on acess later

                // standard from OIC
                AddCurrentUserClaimIfFound(currentUserClaims, "nbf", claims);
                AddCurrentUserClaimIfFound(currentUserClaims, "exp", claims);
                AddCurrentUserClaimIfFound(currentUserClaims, "iss", claims);
                AddCurrentUserClaimIfFound(currentUserClaims, "aud", claims);
                AddCurrentUserClaimIfFound(currentUserClaims, "nonce", claims);
                AddCurrentUserClaimIfFound(currentUserClaims, "iat", claims);
                AddCurrentUserClaimIfFound(currentUserClaims, "sid", claims);
                AddCurrentUserClaimIfFound(currentUserClaims, "sub", claims);
                AddCurrentUserClaimIfFound(currentUserClaims, "auth_time", claims);
                AddCurrentUserClaimIfFound(currentUserClaims, "idp", claims);
                AddCurrentUserClaimIfFound(currentUserClaims, "amr", claims);
            }
            else if(appSettings.AuthSettings.AuthModeType == AuthModeType.LocalRemoteAuthServer)
            {
                AddAuthModeClaim(claims, "local_remote");
            }

            // ######## Add standard claims ############
            RemoveAllOldClaimsWithType(claims, "refresh_time_local_utc");
            // Same timestamp is reused for refresh_start_utc below so both agree on a first
            // refresh.
            string nowUtcString = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff");
            InsertClaim(claims, "refresh_time_local_utc", nowUtcString);

            // First get old refresh_counter if exist
            int newRefreshTimeCounter = 0;
            var refreshCounterClaim = GetFirstClaimValueByType(currentUserClaims, "refresh_time_counter");
            if(null != refreshCounterClaim)
            {
                // A non-numeric counter claim makes Int32.Parse throw; example: counter "4"
                // becomes "5".
                newRefreshTimeCounter = (Int32.Parse(refreshCounterClaim) + 1);
            }

            // Remove old before insert again
            RemoveAllOldClaimsWithType(claims, "refresh_time_counter");
            InsertClaim(claims, "refresh_time_counter", newRefreshTimeCounter.ToString());

            // Counter 0 means no previous counter claim, so the start time is reset; otherwise the
            // copied start time is kept.
            if(newRefreshTimeCounter == 0)
            {
                RemoveAllOldClaimsWithType(claims, "refresh_start_utc");
                InsertClaim(claims, "refresh_start_utc", nowUtcString);
            }
            return claims;
        }
    }
}
