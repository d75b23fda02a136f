/*
 * Holds blob storage settings; the default container factory reads only the connection string and
 * the container name.
 */
namespace PelveTix.Base.Server.Code.FileStorage.AzureBlob;

public class AzureBlobOptions
{
    public Uri BaseUri { get; set; }
    public string Token { get; set; }
    public string DocumentContainer { get; set; }
    public string ConnectionString { get; set; }
}
