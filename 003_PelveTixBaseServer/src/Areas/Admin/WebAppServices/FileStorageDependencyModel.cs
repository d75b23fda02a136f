namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

/// <summary>
/// The file URLs a tenant's data refers to; a file's usage count is the number of items with its
/// URL.
/// </summary>
public class FileStorageDependencyModel
{
    public List<FileStorageDependencyUrlItem> UrlItems { get; set; } = new List<FileStorageDependencyUrlItem>();
}

/// <summary>
/// One reference to a file: the full URL and the custom field value that holds it.
/// </summary>
public class FileStorageDependencyUrlItem
{
    public string FullUrl { get; set; }
    public string EntityId { get; set; }
    public string CustomFieldId { get; set; }
}
