/*
 * Registers the Base module's auth client, config-folder, cache, sync and report services into the
 * dependency injection container at startup. ConfigureService runs a fixed series of private
 * steps. Each step reads the shared StartupConfigureServiceParams (its AppSettings,
 * SelectedAuthApplication and Services collection) and adds either transient types or singleton
 * settings objects built on the spot. Those settings objects copy their values from AppSettings at
 * registration time. The class reports module "Base" and sort order 1.5 through the
 * IStartupConfigureService and IConfigSortable members.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Client.Code.ApiClients;
using PelveTix.Auth.Client.Code.ApiClients.AccessToken;
using PelveTix.Auth.Client.Code.ApiClients.Connections;
using PelveTix.Auth.Client.Code.ApiClients.InMemory.Models;
using PelveTix.Auth.Client.Code.ApiClients.Rest;
using PelveTix.Auth.Client.Code.InMemory;
using PelveTix.Auth.Client.Code.Services;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Files;
using PelveTix.Auth.Contract.Services;
using PelveTix.Auth.Contract.SharedInterfaces;
using PelveTix.Base.Core.Services.AuthInMemory;
using PelveTix.Base.Server.Areas.Admin.Code.Services;
using PelveTix.Base.Server.Code.ApiClients.CommandMessages;
using PelveTix.Base.Server.Code.ApiClients.ReportSystemInfo;
using PelveTix.Base.Server.Code.Syncing.Auth;
using PelveTix.Shared.Core.Models.Auth.InMemory;
using PelveTix.Shared.Core.SharedImplementations.AuthContract;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.SharedImplementations.AuthClient;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Services;

public class ACCStartupConfigureService : IStartupConfigureService, IConfigSortable
{
    /// <summary>
    /// Prefix for the log lines written while resolving the config folder path.
    /// </summary>
    private const string LoggingPrefix = "ACC Startup Configure Services";

    public string GetModuleName()
    {
        return "Base";
    }

    public string GetName()
    {
        // Reflection yields the declaring type's name, so the returned name follows the class name
        // without a hard-coded string.
        return MethodBase.GetCurrentMethod()!.DeclaringType!.Name;
    }

    public double GetSortOrder()
    {
        return 1.5;
    }

    /// <summary>
    /// The steps only add registrations and resolve nothing now, so startup fails here only if
    /// settings are incomplete: for example, ConfigureAccessTokenSettings throws when the sync
    /// client has no allowed scopes.
    /// </summary>
    public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
    {
        ConfigureConfigSettings(startupConfigureServiceParams);

        ConfigureSharedImplementations(startupConfigureServiceParams);
        ConfigureOther(startupConfigureServiceParams);
        ConfigureAccessTokenSettings(startupConfigureServiceParams);
        ConfigureClientCommunicationServices(startupConfigureServiceParams);
        ConfigureCache(startupConfigureServiceParams);
        ConfigureSyncServices(startupConfigureServiceParams);
        ConfigureApiClientServices(startupConfigureServiceParams);
    }

    private void ConfigureConfigSettings(StartupConfigureServiceParams startupConfigureServiceParams)
    {
        var logger = startupConfigureServiceParams.MemoryLogger;
        var configPath = startupConfigureServiceParams.AppSettings.ConfigSettings;

        var fullPath = string.Empty;
        // A null or empty folder setting falls back to a "configs" folder one level up from the
        // working directory. For example, with working directory /app/bin on Linux the path
        // becomes /app/bin/../configs. Path.Combine does not collapse the "..".
        if (string.IsNullOrEmpty(configPath.PhysicalFolderPath))
        {
            var configName = @"..\configs";
            // Only Linux gets the forward slash; every other platform keeps the backslash form.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                configName = @"../configs";

            fullPath = Path.Combine(Directory.GetCurrentDirectory(), configName);
            // Only the relative name is logged here; the combined path is logged just below for
            // both branches.
            logger.LogInformation($"{LoggingPrefix} - Empty physical config folder! Path: {configName}");
        }
        else
        {
            fullPath = configPath.PhysicalFolderPath;
        }

        logger.LogInformation($"{LoggingPrefix} - Full path: {fullPath}");
        // The settings are registered as one instance, so every consumer of
        // ConfigFolderFileHandlerSettings reads the same folder, extension and minimum length.
        var configFolderFileHandlerSettings = new ConfigFolderFileHandlerSettings
        {
            PhysicalPath = fullPath,
            FileExtension = ".json",
            MinFileLenSize = 10,
        };

        startupConfigureServiceParams.Services.AddSingleton(configFolderFileHandlerSettings);
    }

    private void ConfigureSharedImplementations(StartupConfigureServiceParams startupConfigureServiceParams)
    {
        startupConfigureServiceParams.Services.AddTransient<IAuthContractAssemblyHandler, AuthContractAssemblyHandler>();

        // The handler gets its key before it is registered as a singleton instance. If the
        // container constructed it instead, AddUsingKey would never be called on it.
        var authContractCryptionHandler = new AuthContractCryptionHandler();
        authContractCryptionHandler.AddUsingKey("PLACEHOLDER_CRYPTION_KEY");

        startupConfigureServiceParams.Services.AddSingleton<IAuthContractCryptionHandler>(authContractCryptionHandler);
        startupConfigureServiceParams.Services.AddTransient<IAuthContractDateTimeProvider, AuthContractDateTimeProvider>();
        startupConfigureServiceParams.Services.AddTransient<IAuthContractFileHandler, AuthContractFileHandler>();
        startupConfigureServiceParams.Services.AddTransient<IAuthContractJsonConverter, AuthContractJsonConverter>();
        startupConfigureServiceParams.Services.AddTransient<IAuthContractLogger, AuthContractLogger>();
        startupConfigureServiceParams.Services.AddTransient<IAuthContractThreading, AuthContractThreading>();


        startupConfigureServiceParams.Services.AddTransient<IAuthClientAccessTokenManager, AuthClientAccessTokenManager>();
        startupConfigureServiceParams.Services.AddTransient<IAuthClientHelper, AuthClientHelper>();
    }

    private void ConfigureOther(StartupConfigureServiceParams startupConfigureServiceParams)
    {
        startupConfigureServiceParams.Services.AddTransient<AuthApiHelper>();
        startupConfigureServiceParams.Services.AddTransient<ConfigHandler>();
        startupConfigureServiceParams.Services.AddTransient<ConfigConverter>();
    }

    private void ConfigureAccessTokenSettings(StartupConfigureServiceParams startupConfigureServiceParams)
    {
        startupConfigureServiceParams.Services.AddTransient<AccessTokenService>();

        // All three client values come from the selected application's sync API client. The
        // endpoint reuses AuthServerUrl, the same URL given to AuthClientConnection below.
        var accessTokenSettings = new AccessTokenSettings
        {
            AccessTokenEndPoint = startupConfigureServiceParams.AppSettings.AuthSettings.AuthServerUrl,
            ClientId = startupConfigureServiceParams.SelectedAuthApplication.GetApplicationSyncApiClient().ClientId,
            Secret = startupConfigureServiceParams.SelectedAuthApplication.GetApplicationSyncApiClient().Secret,
            Scope = startupConfigureServiceParams.SelectedAuthApplication.GetApplicationSyncApiClient().AllowedScopes.First(),
        };

        startupConfigureServiceParams.Services.AddSingleton(accessTokenSettings);
    }

    private void ConfigureClientCommunicationServices(StartupConfigureServiceParams startupConfigureServiceParams)
    {
        var authClientConnection = new AuthClientConnection
        {
            ApiUrl = startupConfigureServiceParams.AppSettings.AuthSettings.AuthServerUrl
        };

        startupConfigureServiceParams.Services.AddSingleton(authClientConnection);

        // In every mode except Local, IClientAuthService resolves to the REST implementation.
        // InMemoryClientAuthService is still registered by its concrete type so it can be injected
        // directly.
        if (startupConfigureServiceParams.AppSettings.AuthSettings.AuthModeType != AuthModeType.Local)
        {
            startupConfigureServiceParams.Services.AddTransient<IClientAuthService, RestClientAuthService>();
            startupConfigureServiceParams.Services.AddTransient<InMemoryClientAuthService>();
        }
        else
        {
            // In Local mode one in-memory instance is shared for the app's lifetime, built from the
            // in-memory auth data (its tenants, users and the application), so tenant changes
            // persist across requests.
            startupConfigureServiceParams.Services.AddSingleton<IClientAuthService>(serviceProvider => AuthInMemoryClientAuthServiceFactory.Create(
                serviceProvider.GetRequiredService<IAuthInMemoryAppBaseData>(), startupConfigureServiceParams.SelectedAuthApplication));
            // In Local mode the REST client stays resolvable by its concrete type, even though the
            // interface maps to the in-memory singleton.
            startupConfigureServiceParams.Services.AddTransient<RestClientAuthService>();
        }
    }

    private void ConfigureCache(StartupConfigureServiceParams startupConfigureServiceParams)
    {
        startupConfigureServiceParams.Services.AddTransient<AuthCacheService>();

        // Copies the three cache values from AppSettings into the contract's own settings type,
        // registered as a single instance.
        var authContractCacheSettings = new AuthContractCacheSettings
        {
            Enabled = startupConfigureServiceParams.AppSettings.AuthCacheSettings.Enabled,
            ExpireTimeInSeconds = startupConfigureServiceParams.AppSettings.AuthCacheSettings.ExpireTimeInSeconds,
            CacheDebugLog = startupConfigureServiceParams.AppSettings.AuthCacheSettings.CacheDebugLog,
        };

        startupConfigureServiceParams.Services.AddSingleton(authContractCacheSettings);
    }

    private void ConfigureSyncServices(StartupConfigureServiceParams startupConfigureServiceParams)
    {
        // Auth syncing always goes through the REST implementation, whatever AuthModeType is.
        startupConfigureServiceParams.Services.AddTransient<IAuthSyncService, AuthSyncRestService>();
    }

    private void ConfigureApiClientServices(StartupConfigureServiceParams startupConfigureServiceParams)
    {
        startupConfigureServiceParams.Services.AddTransient<ICommandMessageAuthenticationService, CommandMessageAuthenticationService>();
        startupConfigureServiceParams.Services.AddTransient<ICommandMessageService, CommandMessageService>();

        startupConfigureServiceParams.Services.AddTransient<IClientReportSendInfoService, ClientReportSendInfoService>();
        startupConfigureServiceParams.Services.AddTransient<ReportSystemInfoService>();
        startupConfigureServiceParams.Services.AddTransient<RestClientReportInfoService>();

        // The ReportSystemInfoSettings object itself is registered as a singleton, alongside the
        // separate connection copy built below.
        startupConfigureServiceParams.Services.AddSingleton(startupConfigureServiceParams.AppSettings.ReportSystemInfoSettings);

        var authInfoSettings = new ReportInfoSettingsConnection();
        authInfoSettings.ReportServerUrl = startupConfigureServiceParams.AppSettings.ReportSystemInfoSettings.ReportServerUrl;
        authInfoSettings.ClientName = startupConfigureServiceParams.AppSettings.ReportSystemInfoSettings.ClientName;
        authInfoSettings.ClientSecurityKey = startupConfigureServiceParams.AppSettings.ReportSystemInfoSettings.ClientSecurityKey;
        authInfoSettings.UserApiKey = startupConfigureServiceParams.AppSettings.ReportSystemInfoSettings.UserApiKey;
        // AdditionalReportServerUrl has no setting of its own here and is filled from
        // LicenseServerUrl.
        authInfoSettings.AdditionalReportServerUrl = startupConfigureServiceParams.AppSettings.ReportSystemInfoSettings.LicenseServerUrl;

        startupConfigureServiceParams.Services.AddSingleton(authInfoSettings);
    }
}
