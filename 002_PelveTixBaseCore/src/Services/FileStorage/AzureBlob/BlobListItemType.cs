namespace PelveTix.Base.Core.Services.FileStorage.AzureBlob;

/// <summary>
/// Specifies the type of blob list item.
/// </summary>
public enum BlobListItemType
{
    /// <summary>
    /// Represents a directory item.
    /// </summary>
    Directory,
    
    /// <summary>
    /// Represents a file item.
    /// </summary>
    File
}
