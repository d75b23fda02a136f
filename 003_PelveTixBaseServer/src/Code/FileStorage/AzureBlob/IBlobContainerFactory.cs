/*
 * Supplies a possibly null Azure BlobContainerClient and transforms a subpath string.
 */
using Azure.Storage.Blobs;

namespace PelveTix.Base.Server.Code.FileStorage.AzureBlob;

public interface IBlobContainerFactory
{
    BlobContainerClient? GetContainer();
    string TransformPath(string subpath);
}
