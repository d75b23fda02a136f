/*
 * Holds fixed label texts for file details shown in admin tooltips, such as names, sizes, storage,
 * ids, creation and dependency count.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.TooltipSettings;

public class HtmlTitleDefinitions
{
    public const string FileName = "File name";
    public const string LongFileName = "Long file name";
    public const string MimeType = "Mime type";
    public const string SizeInBytes = "Size in bytes";
    /// <summary>
    /// The $ prefix has no interpolation holes, so these stay plain compile-time constants like the
    /// unprefixed ones.
    /// </summary>
    public const string SizeInKiloBytes = $"Size in Kbytes";
    public const string SizeInMegaBytes = $"Size in Mbytes";
    public const string FileCategoryType = $"File category type";
    public const string FileStorageType = $"File storage type";
    public const string ImageSize = $"Image size";
    public const string FileItemId = $"FileItemId";
    public const string FileMetaItemId = $"FileMetaItemId";
    public const string Created = $"Created";
    public const string UserId = $"UserId";
    public const string NumOfDependencies = "Num of dependencies";
}
