/*
 * Injects entity values into context settings, either from a user's claims or from tenant ids.
 */
using System.Collections.Generic;
using System.Security.Claims;

namespace PelveTix.Shared.Server.Services;

public interface IContextSettingUpdateService
{
    void InjectUserEntityValues(IEnumerable<Claim> userClaims);

    void InjectTenantEntityValues(IEnumerable<string> tenantIds);
}
