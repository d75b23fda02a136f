using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Core.Services.FileItems;
using PelveTix.Base.Core.Services.FileStorage;
using PelveTix.Base.Core.Services.FileStorage.AzureBlob;
using PelveTix.Base.Core.Services.FileStorage.PhysicalFile;
using PelveTix.Base.Core.Services.FileStorageItem;
using PelveTix.Base.Core.Services.FileTransformations;
using PelveTix.Base.Core.Services.FileTransformations.Executors;
using PelveTix.Base.Server.Code.FileStorage.AzureBlob;
using PelveTix.Base.Server.Configuration;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Server.Configuration.Validation;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Services;

/// <summary>
/// Registers the file storage: its configuration handler, the file, archive and transformation
/// services, and the storage service of the configured mode. PhysicalFile stores under
/// FileStorageSettings.Path (the folders are created here), AzureBlob in the configured container;
/// with storage disabled or no mode, a storage service that stores nothing is used.
/// </summary>
public class FileStorageStartupConfigureService : IStartupConfigureService, IConfigSortable
{
    public string GetModuleName() => "Base";

    public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

    public double GetSortOrder() => 2.4;

    public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
    {
        var services = startupConfigureServiceParams.Services;
        var fileStorageSettings = startupConfigureServiceParams.AppSettings.FileStorageSettings;

        // Created now rather than resolved later, because its folder paths are needed during
        // registration below. The same instance is then registered.
        var fileStorageConfigurationHandler = FileStorageConfigurationHandlerFactory.Create(startupConfigureServiceParams.AppSettings);
        services.AddSingleton(fileStorageConfigurationHandler);

        services.AddTransient<FileStorageHandler>();
        services.AddTransient<IFileItemService, FileItemService>();
        services.AddTransient<IFileArchiveItemService, FileArchiveItemService>();
        services.AddTransient<IFileTransformationService, FileTransformationService>();
        // Both executors are registered under IFileTransformationExecutor. Resolving IEnumerable
        // gives both in this order, while a single resolve gives the last one.
        services.AddTransient<IFileTransformationExecutor, FileTransformationSaveFileExecutor>();
        services.AddTransient<IFileTransformationExecutor, FileTransformationDefaultStandardImageExecutor>();
        services.AddTransient<IKeyManager, HardCodedKeyManager>();
        services.AddTransient<FileStorageCryptionManager>();
        services.AddTransient<FileStorageEncryptionService>();

        // Disabled storage counts as None whatever mode is configured, so it ends in the
        // NullStorageService branch.
        var fileStorageModeType = fileStorageSettings.Enabled ? fileStorageSettings.FileStorageModeType : FileStorageModeType.None;

        if (fileStorageModeType == FileStorageModeType.PhysicalFile)
        {
            // CreateDirectory does nothing when the folder exists. It throws when the path cannot
            // be created, which stops the startup here.
            Directory.CreateDirectory(fileStorageConfigurationHandler.GetUploadFolder());
            Directory.CreateDirectory(fileStorageConfigurationHandler.GetPublicFolder());

            var physicalFileStorageSetting = new PhysicalFileStorageSetting
            {
                UploadRootPath = fileStorageConfigurationHandler.GetUploadFolder()
            };
            services.AddSingleton(physicalFileStorageSetting);
            services.AddTransient<IFileStorageService, PhysicalFileStorageService>();
        }
        else if (fileStorageModeType == FileStorageModeType.AzureBlob)
        {
            var azureBlobOptions = new AzureBlobOptions
            {
                ConnectionString = fileStorageSettings.ConnectionString,
                DocumentContainer = fileStorageSettings.Container
            };
            services.AddSingleton(azureBlobOptions);
            services.AddSingleton<IBlobContainerFactory, DefaultBlobContainerFactory>();
            // Built from the registered factory, so the provider shares the singleton factory.
            services.AddSingleton<AzureBlobFileProvider>(provider => new AzureBlobFileProvider(provider.GetRequiredService<IBlobContainerFactory>()));
            // Transient: each resolve asks the singleton factory for the container again.
            services.AddTransient<IFileStorageService>(provider => new FileAzureBlobStorageService(provider.GetRequiredService<IBlobContainerFactory>().GetContainer()));
        }
        else
        {
            // Reached for None and for any mode without its own branch.
            services.AddTransient<IFileStorageService, NullStorageService>();
        }
    }
}
