using Microsoft.Extensions.DependencyInjection;
using PelveTix.Shared.Server.Authorization;
using PelveTix.Shared.Server.Services;

namespace PelveTix.Shared.Authorization;

/// <summary>
/// After a sign-in: the stored setting values of the user and of the user's tenants are put into
/// the context settings.
/// </summary>
public class AuthLoginBehaviour : IAuthLoginBehaviour
{
    public double SortOrder => 1;

    public void Process(AuthLoginParams loginParams)
    {
        var contextSettingUpdateService = loginParams.ServiceProvider.GetRequiredService<IContextSettingUpdateService>();
        var sharedLoginHelper = loginParams.ServiceProvider.GetRequiredService<SharedLoginHelper>();

        contextSettingUpdateService.InjectUserEntityValues(loginParams.ClaimsPrincipal.Claims);
        contextSettingUpdateService.InjectTenantEntityValues(sharedLoginHelper.GetTenantIds(loginParams.ClaimsPrincipal));
    }
}
