/*
 * Creates one container client at construction from the connection string and container name, then
 * hands that same client out on every call. It also strips slashes from paths.
 */
using Azure.Storage.Blobs;

namespace PelveTix.Base.Server.Code.FileStorage.AzureBlob;

public class DefaultBlobContainerFactory : IBlobContainerFactory
{
    private readonly BlobContainerClient _container;

    public DefaultBlobContainerFactory(AzureBlobOptions azureBlobOptions)
    {
        var serviceClient = (BlobServiceClient)null;
        // Only the connection string is used here; when it is null or empty, construction throws
        // an ArgumentException.
        if (!string.IsNullOrEmpty(azureBlobOptions.ConnectionString))
        {
            serviceClient = new BlobServiceClient(azureBlobOptions.ConnectionString);
        }
        else
        {
            throw new ArgumentException("One of the following must be set: 'ConnectionString' or 'BaseUri'+'Token'!");
        }

        _container = serviceClient.GetBlobContainerClient(azureBlobOptions.DocumentContainer);
    }

    public BlobContainerClient GetContainer()
    {
        return _container;
    }

    public string TransformPath(string subpath)
    {
        // Strips leading and trailing slashes, so "/public/a/" becomes "public/a".
        return subpath.TrimStart('/').TrimEnd('/');
    }
}
