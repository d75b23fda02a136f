/*
 * Presents a blob listing result as directory contents. Each listed blob is wrapped in a file-info
 * object that shares the same storage service, so later reads go through it.
 */
using System.Collections;
using Microsoft.Extensions.FileProviders;
using PelveTix.Base.Core.Services.FileStorage.AzureBlob;

namespace PelveTix.Base.Server.Code.FileStorage.AzureBlob;

public class AzureBlobDirectoryContents : IDirectoryContents
{
    private FileAzureBlobStorageService _fileAzureBlobStorageService;
    private BlobListResult _blobListResult = new BlobListResult();

    public AzureBlobDirectoryContents(FileAzureBlobStorageService fileAzureBlobStorageService, BlobListResult blobListResult)
    {
        _fileAzureBlobStorageService = fileAzureBlobStorageService;
        _blobListResult = blobListResult;

        // Exists is true only when the listing holds at least one item; a null result, or a null
        // or empty item list, counts as a missing directory.
        if (blobListResult != null && blobListResult.Items != null && blobListResult.Items.Count() > 0)
        {
            Exists = true;
        }
        else
        {
            Exists = false;
        }
    }
    
    public IEnumerator<IFileInfo> GetEnumerator()
    {
        // Each enumeration builds fresh file-info objects, and reads through them use the service
        // passed in at construction.
        return _blobListResult.Items.Select(blob => new AzureBlobFileInfo(_fileAzureBlobStorageService, blob)).GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public bool Exists { get; set; }
}
