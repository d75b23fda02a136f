using System.Security.Claims;
using Microsoft.AspNetCore.Authentication.Cookies;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Models;
using PelveTix.Shared.Core.Models.Auth;

namespace PelveTix.Shared.Server.Helpers
{
    /// <summary>
    /// Builds sign-in principals and resolves tenant display names from claims, known definitions
    /// or the tenant id itself.
    /// </summary>
    public class AccountHelperService
    {
        private readonly TenantInfoHelper _tenantInfoHelper;

        public AccountHelperService(TenantInfoHelper tenantInfoHelper)
        {
            _tenantInfoHelper = tenantInfoHelper;
        }


        /// <summary>
        /// Get claims principal for user. The claimns from the user has higher priority. Hence you can sync (e.g. at login) a users claim list and also compose a specific ClaimsPrincipal yourself.
        /// </summary>
        public ClaimsPrincipal GetClaimPrincipalForUser(AuthSharedUserModel user, string? userName, IEnumerable<Claim>? additionalClaims = null)
        {
            List<Claim> customClaimList = new List<Claim>();
            // User claims are added first, so a claim already on the user with the same type and
            // value blocks the duplicates added below; user.Claims must not be null.
            foreach(var uc in user.Claims!)
            {
                ClaimHelper.AddClaimIfNotExist(customClaimList, uc.Type, uc.Value, uc.ValueType, uc.Issuer);
            }

            // Duplicate check is on type and value, so a user claim "name" with a different value
            // leads to two "name" claims.
            ClaimHelper.AddClaimIfNotExist(customClaimList, "preferred_username", userName);
            ClaimHelper.AddClaimIfNotExist(customClaimList, "name", user.DisplayName);
            ClaimHelper.AddClaimIfNotExist(customClaimList, "userid", user.UserId);
            ClaimHelper.AddClaimIfNotExist(customClaimList, "given_name", user.FirstName);
            ClaimHelper.AddClaimIfNotExist(customClaimList, "family_name", user.LastName);

            // Add helper claims regardless if they are already add or not to the user. Device login it typically not a normal auth type. So it typically don't get these claims from the auth service.
            string nowUtcString = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff");
            // Goes through AddClaimIfNotExist; a user claim of this type with a different
            // timestamp is kept alongside the new one.
            ClaimHelper.AddClaimIfNotExist(customClaimList, "refresh_time_local_utc", nowUtcString);

            if(null != additionalClaims)
            {
                foreach(var cl in additionalClaims)
                {
                    // Additional claims lose their value type and issuer and are added last, after
                    // user and profile claims.
                    ClaimHelper.AddClaimIfNotExist(customClaimList, cl.Type, cl.Value);
                }
            }

            // The identity is tagged with the cookie scheme, making it authenticated for cookie
            // sign-in.
            var claimPrincipal = new ClaimsPrincipal(new ClaimsIdentity(customClaimList, CookieAuthenticationDefaults.AuthenticationScheme));

            return claimPrincipal;

        }

        /// <summary>
        /// Searches the users claim for any matching known tenant and returns its name. 
        /// If not then we search our known list of tenants. 
        /// If not then we will use logic to try to find the sensible tenant name itself.
        /// 
        /// OK, one thing to note here is that the same user can be added to multiple tenants. That is why we need to check all defined tenants.
        /// </summary>
        public string TryResolveTenantName(string tenantId, IEnumerable<Claim> userClaims)
        {
            // First search the user's tidinfo claims for the tenant
            var tidInfoClaims = userClaims.Where(x => x.Type == "tidinfo").ToList();
            foreach(var tidInfoClaim in tidInfoClaims)
            {
                var tenantInfo = _tenantInfoHelper.GetTenantInfoFromClaimValueJson(tidInfoClaim.Value);
                // Tenant id comparison against tidinfo claims is case-sensitive, unlike the
                // definition checks below.
                if(tenantInfo.Id.Equals(tenantId))
                {
                    // Match
                    return tenantInfo.Name;
                }
            }

            // not found in claims then look in defintions
            string returnString;
            // Next up we search our definition list of known tenants
            if(tenantId.Equals(TenantDefinitions.GetTestTenant().TenantId, StringComparison.InvariantCultureIgnoreCase))
            {
                returnString = TenantDefinitions.GetTestTenant().Name;
            }
            else if(tenantId.Equals(TenantDefinitions.GetFenteViaTenant().TenantId, StringComparison.InvariantCultureIgnoreCase))
            {
                returnString = TenantDefinitions.GetFenteViaTenant().Name;
            }
            else
            {
                // Try auto discover it
                returnString = GetTenantNameFromTenantId(tenantId);
            }

            // Never null for non-null input: the last fallback always produces a name.
            return returnString;
        }

        /// <summary>
        /// Converts a tenant id string like 'Tenant_Sample_GuestTwo' to 'Guest Two'
        /// </summary>
        public string GetTenantNameFromTenantId(string tenantId)
        {
            // Sample tenantId: Tenant_Sample_GuestTwo

            // Split by underscore and take the last part
            var parts = tenantId.Split('_');
            // Split always returns at least one element, so this is always true and the fallback
            // below is not reached.
            if(parts.Length > 0)
            {
                // Example: "Tenant_Sample_GuestTwo" gives "GuestTwo"; an id without underscores is
                // used whole.
                string namePart = parts[^1]; // Get the last part: GuestTwo

                // Split CamelCase in namePart into separate words
                var sb = new System.Text.StringBuilder();
                char prevChar = '\0';

                foreach(char c in namePart)
                {
                    // Inserts a space before each uppercase letter after the first, e.g.
                    // "GuestTwo" to "Guest Two"; consecutive capitals are also split, "ABC" to "A
                    // B C".
                    if(char.IsUpper(c) && sb.Length > 0 && prevChar != ' ')
                    {
                        sb.Append(' ');
                    }
                    sb.Append(c);
                    prevChar = c;
                }

                return sb.ToString();
            }

            // Fallback in case the input is not in the expected format
            return tenantId;
        }
    }
}
