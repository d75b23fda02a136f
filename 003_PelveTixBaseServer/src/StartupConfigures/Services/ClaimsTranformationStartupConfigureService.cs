/*
 * Registers the claims transformation services when ClaimsSettings enables them. The
 * transformation, the refresh and request transforms, and the storage handler are all scoped, so
 * each request gets its own instances. When the setting is off, only a dummy storage handler is
 * registered and the skip is written to the memory logger.
 */
using System.Reflection;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Server.Authorization.ClaimTransformations;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Server.Authorization;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Services;

public class ClaimsTranformationStartupConfigureService : IStartupConfigureService, IConfigSortable
{
    public string GetModuleName() { return "Base"; }

    public string GetName() { return MethodBase.GetCurrentMethod().DeclaringType.Name; }

    public double GetSortOrder() { return 2.2; }

    public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
    {
        ILogger memoryLogger = startupConfigureServiceParams.MemoryLogger;
        PelveTix.Shared.Server.Configuration.ClaimsSettings claimsSettings = startupConfigureServiceParams.AppSettings.ClaimsSettings;

        // Both branches register IAuthClaimsTransformationStorageHandler, so anything that depends
        // on it resolves whether or not transformation is enabled.
        if (claimsSettings.ClaimsTransformationEnabled)
        {
            startupConfigureServiceParams.Services.AddHttpContextAccessor();
            // ASP.NET Core authentication calls the registered IClaimsTransformation after each
            // successful authenticate, which lets it alter the principal per request.
            startupConfigureServiceParams.Services.AddScoped<IClaimsTransformation, AuthClaimsTransformation>();
            startupConfigureServiceParams.Services.AddScoped<IAuthClaimsTransformationStorageHandler, AuthClaimsTransformationStorageHandler>();
            startupConfigureServiceParams.Services.AddScoped<IAuthRefreshClaimsTransform, AuthRefreshClaimsBaseTransform>();
            startupConfigureServiceParams.Services.AddScoped<IAuthRequestClaimsTransform, AuthRequestClaimsBaseTransform>();
        }
        else
        {
            startupConfigureServiceParams.Services.AddScoped<IAuthClaimsTransformationStorageHandler, AuthClaimsTransformationDummyStorageHandler>();

            // The skip is recorded through the shared helper as a Service-type entry for this
            // instance.
            SharedConfigSortableHelper.LogSkipped(memoryLogger, ConfigSortableType.Service, this);
        }
    }
}
