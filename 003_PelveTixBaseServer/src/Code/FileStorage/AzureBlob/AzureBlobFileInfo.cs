/*
 * Adapts one listed blob to the file-info contract. The constructor fixes the name, kind, size and
 * modification time up front. Reading content goes back to the storage service with the blob's
 * full name.
 */
using Microsoft.Extensions.FileProviders;
using PelveTix.Base.Core.Services.FileStorage.AzureBlob;

namespace PelveTix.Base.Server.Code.FileStorage.AzureBlob;

public class AzureBlobFileInfo : IFileInfo
{
    private FileAzureBlobStorageService _fileAzureBlobStorageService;
    private BlobListItem _blob;

    public AzureBlobFileInfo(FileAzureBlobStorageService fileAzureBlobStorageService, BlobListItem blob)
    {
        _fileAzureBlobStorageService = fileAzureBlobStorageService;
        _blob = blob;

        // A null blob yields a non-existent entry named "?", and its read stream is null.
        if (blob == null)
        {
            Exists = false;
            IsDirectory = false;
            Name = "?";
            return;
        }
        
        if (blob.BlobListItemType == BlobListItemType.Directory)
        {
            // Directory names end in a slash, which is trimmed before taking the last path
            // segment; for example "public/img/" becomes "img".
            string name = blob.Name.TrimEnd('/');
            var lastIndexOf = name.LastIndexOf("/");

            // A slash at index 0 is not treated as a separator, so a name like "/img" stays
            // unchanged.
            if (lastIndexOf > 0)
            {
                name = name.Substring(lastIndexOf + 1);
            }
            
            Exists = true;
            IsDirectory = true;
            Name = name;
        }
        else if (blob.BlobListItemType == BlobListItemType.File)
        {
            string name = blob.Name.TrimEnd('/');
            var lastIndexOf = name.LastIndexOf("/");

            if (lastIndexOf > 0)
            {
                name = name.Substring(lastIndexOf + 1);
            }
            
            Exists = true;
            IsDirectory = false;
            Name = name;

            // A null or zero content length is reported as -1.
            if (blob.Properties.ContentLength > 0)
            {
                Length = blob.Properties.ContentLength.Value;
            }
            else
            {
                Length = -1;
                PhysicalPath = null;
            }
            
            // Without a stored modification time, DateTimeOffset.MinValue is used.
            LastModified = blob.Properties.LastModified ?? DateTimeOffset.MinValue;
        }
    }
    
    public Stream CreateReadStream()
    {
        if (_blob != null)
        {
            // Blocks on the asynchronous download because the file-info contract's read method is
            // synchronous.
            var res = _fileAzureBlobStorageService.GetAsync(_blob.Name).GetAwaiter().GetResult();
            return res;
        }
        
        return null;
    }

    public bool Exists { get; }
    public long Length { get; }
    public string PhysicalPath { get; }
    public string Name { get; }
    public DateTimeOffset LastModified { get; }
    public bool IsDirectory { get; }
}
