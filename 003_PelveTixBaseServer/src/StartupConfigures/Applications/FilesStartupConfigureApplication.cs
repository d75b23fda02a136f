using System.Reflection;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.Files;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Applications;

/// <summary>
/// Serves the config folder's files under ConfigSettings.VirtualFolderPath. Without a virtual
/// folder path the folder is not served.
/// </summary>
public class FilesStartupConfigureApplication : IStartupConfigureApplication, IConfigSortable
{
    public string GetModuleName() => "Base";

    public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

    /// <summary>
    /// 2.6 runs after the data injection (2.1).
    /// </summary>
    public double GetSortOrder() => 2.6;

    public void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams)
    {
        var virtualFolderPath = startupConfigureApplicationParams.AppSettings.ConfigSettings.VirtualFolderPath;
        // Both null and empty skip this step, and the skip is logged.
        if (string.IsNullOrEmpty(virtualFolderPath))
        {
            var logger = startupConfigureApplicationParams.LoggerFactory.CreateLogger(GetName());
            SharedConfigSortableHelper.LogSkipped(logger, ConfigSortableType.StartupConfigureApplication, this);
            return;
        }

        // The same folder the config entities are read from.
        var configFolderFileHandlerSettings = startupConfigureApplicationParams.ApplicationBuilder.ApplicationServices.GetRequiredService<ConfigFolderFileHandlerSettings>();

        // Path.GetFullPath turns a relative physical path into an absolute one, resolved against
        // the current working directory. PhysicalFileProvider requires an absolute root.
        startupConfigureApplicationParams.ApplicationBuilder.UseFileServer(new FileServerOptions
        {
            FileProvider = new PhysicalFileProvider(Path.GetFullPath(configFolderFileHandlerSettings.PhysicalPath)),
            RequestPath = new PathString(virtualFolderPath),
            EnableDirectoryBrowsing = true
        });
    }
}
