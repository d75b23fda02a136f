/*
 * Registers session state and ASP.NET Core data protection key storage at startup, driven by
 * DataProtectionSettings in the app settings. ConfigureService reads the settings and the memory
 * logger from the params object. It then optionally adds session and picks an application name.
 * Finally it stores keys in a file system directory, in the DatabaseManager EF context, or in a
 * SqlDataProtectionRepository built from a connection string. GetModuleName, GetName and
 * GetSortOrder (1.2) identify the service and give it a place among the other sortable startup
 * services. When nothing is registered, the skip is written to the memory logger.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Reflection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Server.Code.DataProtection;
using PelveTix.Base.Server.Code;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Server.StartupConfigures;
using PelveTix.Shared.Server.Configuration;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.DataProtection.KeyManagement;
using PelveTix.Base.Core.Data;
using Microsoft.AspNetCore.DataProtection.Repositories;


namespace PelveTix.Base.Server.StartupConfigures.Services
{
    public class DataProtectionStartupConfigureService : IStartupConfigureService, IConfigSortable
    {
        public string GetModuleName()
        {
            return "Base";
        }

        public string GetName()
        {
            return MethodBase.GetCurrentMethod().DeclaringType.Name;
        }

        public double GetSortOrder()
        {
            return 1.2;
        }

        public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
        {
            var appSettings = startupConfigureServiceParams.AppSettings;
            var log = startupConfigureServiceParams.MemoryLogger;
            // Set to true by any branch that registers something. It stays false only when session
            // is off and the mode is neither PersistKeysToFileSystem nor PersistKeysToDbContext,
            // and that is the case that reaches the skip log at the end.
            var registeredService = false;

            if (appSettings.DataProtectionSettings.SessionEnabled)
            {
                startupConfigureServiceParams.Services.AddSession(options =>
                {
                    // For example, an IdleTimeoutInMinutes of 20 gives a 20-minute TimeSpan, after
                    // which an unused session is dropped.
                    options.IdleTimeout = TimeSpan.FromMinutes(appSettings.DataProtectionSettings.IdleTimeoutInMinutes);
                    options.Cookie = StartupConfigureAuthCookieHelper.BuildCookieConfiguration(startupConfigureServiceParams.AppSettings);
                });

                registeredService = true;
            }

            var friendlyAppName = appSettings.FriendlyApplicationName;
            // A non-empty DataProtectionSettings.ApplicationName overrides
            // FriendlyApplicationName. SetApplicationName isolates keys by this name, so apps
            // sharing one key store must use the same name to unprotect each other's payloads.
            if (!string.IsNullOrEmpty(appSettings.DataProtectionSettings.ApplicationName))
            {
                friendlyAppName = appSettings.DataProtectionSettings.ApplicationName;
            }

            if (appSettings.DataProtectionSettings.DataProtectionModeType == DataProtectionModeType.PersistKeysToFileSystem)
            {
                DirectoryInfo dirInfo = null;
                // An empty path falls back to DataProtection/Keys under the content root. For
                // example, a ContentRootPath of "/app" gives "/app/DataProtection/Keys".
                if (string.IsNullOrEmpty(appSettings.DataProtectionSettings.FileSystemDirectoryPath))
                {
                    var path = Path.Combine(startupConfigureServiceParams.Environment.ContentRootPath, "DataProtection", "Keys");
                    dirInfo = new DirectoryInfo(path);
                }
                else
                {
                    dirInfo = new DirectoryInfo(appSettings.DataProtectionSettings.FileSystemDirectoryPath);
                }

                startupConfigureServiceParams.Services
                    .AddDataProtection()
                    .PersistKeysToFileSystem(dirInfo)
                    .SetApplicationName(friendlyAppName);
                registeredService = true;
            }
            else if (appSettings.DataProtectionSettings.DataProtectionModeType == DataProtectionModeType.PersistKeysToDbContext)
            {
                // Without the external SQL option, keys are written through EF Core to
                // DatabaseManager, which the generic constraint of PersistKeysToDbContext requires
                // to be an IDataProtectionKeyContext.
                if (!appSettings.DataProtectionSettings.UseSqlExternalDataProtection)
                {
                    startupConfigureServiceParams.Services
                        .AddDataProtection()
                        .PersistKeysToDbContext<DatabaseManager>()
                        .SetApplicationName(friendlyAppName);
                }
                else
                {
                    // This reads the "ExternalDataProtectionAndTicketConnection" entry of the
                    // ConnectionStrings configuration section. GetConnectionString returns null
                    // when that entry is absent.
                    string connectionString = startupConfigureServiceParams.Configuration.GetConnectionString("ExternalDataProtectionAndTicketConnection"); ;

                    startupConfigureServiceParams.Services.AddSingleton<IXmlRepository>(new SqlDataProtectionRepository(connectionString));

                    startupConfigureServiceParams.Services.Configure<KeyManagementOptions>(opt =>
                    {
                        // When KeyManagementOptions is resolved, a separate provider is built from
                        // the collection. Because the repository was registered as a ready
                        // instance, that provider hands back the same SqlDataProtectionRepository
                        // object.
                        opt.XmlRepository = startupConfigureServiceParams.Services.BuildServiceProvider().GetRequiredService<IXmlRepository>();
                    });

                    // No persistence call is made here; key storage comes from the XmlRepository
                    // set on KeyManagementOptions above.
                    startupConfigureServiceParams.Services
                        .AddDataProtection()
                        .SetApplicationName(friendlyAppName);
                }

                registeredService = true;
            }

            if (!registeredService)
            {
                log.LogSkipped(ConfigSortableType.DataProtectionStartupConfigureService, this);
            }
        }
    }
}
