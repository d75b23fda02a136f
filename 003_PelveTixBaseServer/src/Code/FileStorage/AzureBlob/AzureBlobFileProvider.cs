using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Primitives;
using PelveTix.Base.Core.Services.FileStorage.AzureBlob;

namespace PelveTix.Base.Server.Code.FileStorage.AzureBlob;

/// <summary>
/// Use this if you want to use an external storage, eg Azure blob
/// </summary>
public class AzureBlobFileProvider : IFileProvider
{
    private readonly IBlobContainerFactory _blobContainerFactory;

    public AzureBlobFileProvider(IBlobContainerFactory blobContainerFactory)
    {
        _blobContainerFactory = blobContainerFactory;
    }

    /// <summary>
    /// Manually set azureBlobOptions instead using a blobContainerFactory
    /// </summary>
    public AzureBlobFileProvider(AzureBlobOptions azureBlobOptions)
    {
        _blobContainerFactory = new DefaultBlobContainerFactory(azureBlobOptions);
    }

    public IDirectoryContents GetDirectoryContents(string subpath)
    {
        // we add "/public" in front of subpath because we configured our static files to start in "public".
        // this must be the same folder we started to upload the files
        subpath = "/public" + subpath;
        
        var fileAzureBlobStorageService = CreateFileAzureBlobStorageService();
        // Lists one level below the prefix and blocks synchronously, because IFileProvider has no
        // async methods.
        var result = fileAzureBlobStorageService.GetBlobListForPrefixRecursive(subpath, 1).ConfigureAwait(false).GetAwaiter().GetResult();

        return new AzureBlobDirectoryContents(fileAzureBlobStorageService, result);
    }

    public IFileInfo GetFileInfo(string subpath)
    {
        // we add "/public" in front of subpath because we configured our static files to start in "public".
        // this must be the same folder we started to upload the files
        subpath = "/public" + subpath;
        
        var fileAzureBlobStorageService = CreateFileAzureBlobStorageService();
        // If no blob is found, result.Blob is null and the returned info reports Exists as false.
        var result = fileAzureBlobStorageService.GetBlobAsync(subpath).ConfigureAwait(false).GetAwaiter().GetResult();
        var info = new AzureBlobFileInfo(fileAzureBlobStorageService, result.Blob);
        return info;
    }

    public IChangeToken Watch(string filter)
    {
        // Change watching is not supported, so callers that watch for changes will throw.
        throw new NotImplementedException();
    }
    
    /// <summary>
    /// A new storage service is built for each call around the container from the factory.
    /// </summary>
    private FileAzureBlobStorageService CreateFileAzureBlobStorageService()
    {
        var container = _blobContainerFactory.GetContainer();
        var fileAzureBlobStorageService = new FileAzureBlobStorageService(container);
        return fileAzureBlobStorageService;
    }
}
