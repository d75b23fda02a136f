/*
 * Registers the configuration-folder services: a file server that exposes the config folder under
 * a virtual path, settings and a handler that read JSON files from that folder, a JSON converter
 * and loggers. The physical folder is chosen once and passed to both the file server and the
 * handler settings, so both point at the same directory.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using PelveTix.Auth.Contract;
using PelveTix.Auth.Contract._NetCore.FileHandling;
using PelveTix.Auth.Contract._NetCore;
using PelveTix.Auth.Contract._SharedInterfaces;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.Files;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Services
{
    public class ConfigEntitiesStartupConfigureService : BaseStartupConfigureItem, IStartupConfigureService
    {
        #region Public Methods and Operators

        public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
        {
            var defSettings = startupConfigureServiceParams.AppSettings.ConfigSettings;

            // Falls back to a configs folder next to the working directory when no path is set;
            // for example, with working directory C:\app\bin the result is C:\app\bin\..\configs,
            // which resolves to C:\app\configs.
            var physFolder = string.IsNullOrEmpty(defSettings.PhysicalFolderPath)
                                 ? Path.Combine(Directory.GetCurrentDirectory(), "..\\configs")
                                 : defSettings.PhysicalFolderPath;
            
            // One FileServerOptions entry maps requests under VirtualFolderPath to physFolder with
            // directory listing turned on; the provider is built here and registered as a
            // singleton.
            startupConfigureServiceParams.Services.AddSingleton<IFileServerProvider>(
                new FileServerProvider(
                    new List<FileServerOptions>
                        {
                            new FileServerOptions
                                {
                                    FileProvider = new PhysicalFileProvider(physFolder),
                                    RequestPath = new Microsoft.AspNetCore.Http.PathString(
                                        defSettings.VirtualFolderPath),
                                    EnableDirectoryBrowsing = true
                                }
                        }));

            #region Config Entities

            // A single settings instance, created here, points the folder handler at physFolder
            // and .json files, with MinFileLenSize set to 10.
            startupConfigureServiceParams.Services.AddSingleton(
                new ConfigFolderFileHandlerSettings
                    {
                        PhysicalPath = physFolder,
                        FileExtension = ".json",
                        MinFileLenSize = 10
                    });
            // Transient, so each resolve yields a new ConfigHandler.
            startupConfigureServiceParams.Services.AddTransient<ConfigHandler>();

            // A singleton wrapping the .NET Core JSON converter; it is created once here, and
            // every consumer receives that same instance.
            startupConfigureServiceParams.Services.AddSingleton(
                new ConfigConverter(new NetCoreConfigJsonConverter()));
            
            startupConfigureServiceParams.Services.AddTransient<IContractLogger, NetCoreContractLogger>();
            startupConfigureServiceParams.Services.AddTransient<IConfigFolderFileHandler, NetCoreConfigFolderFileHandler>();
            startupConfigureServiceParams.Services.AddTransient<IContractLogger, NetCoreContractLogger>();
            
            #endregion
        }

        #endregion Methods
    }
}
