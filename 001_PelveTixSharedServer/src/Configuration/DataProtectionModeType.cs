/*
 * Chooses where ASP.NET Core data protection keys persist: the framework default, the file system,
 * Azure Blob storage, the registry or a DbContext.
 */
namespace PelveTix.Shared.Server.Configuration
{
    public enum DataProtectionModeType
    {
        UseDefault = 0,
        PersistKeysToFileSystem = 1,
        PersistKeysToAzureBlobStorage = 2,
        PersistKeysToRegistry = 3,
        PersistKeysToDbContext = 4,
    }
}
