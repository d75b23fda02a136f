/*
 * Chooses where files are stored: nowhere, Azure Blob storage or physical files.
 */
namespace PelveTix.Shared.Server.Configuration
{
    public enum FileStorageModeType
    {
        None = 0,
        AzureBlob = 2,
        PhysicalFile = 3,
    }
}
