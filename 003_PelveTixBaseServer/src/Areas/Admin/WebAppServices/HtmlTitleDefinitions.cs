// PelveTix.Base.Server/Areas/Admin/WebAppServices/HtmlTitleDefinitions.cs

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices
{
    /// <summary>
    /// Holds fixed text labels as string constants; being const, each value is compiled into any
    /// code that references it, so changing a label needs every dependent assembly rebuilt.
    /// </summary>
    public class HtmlTitleDefinitions
    {
        public const string FileName = "File name";
        public const string LongFileName = "Long file name";
        public const string MimeType = "Mime type";
        public const string SizeInBytes = "Size in bytes";
        public const string SizeInKiloBytes = "Size in Kbytes";
        public const string SizeInMegaBytes = "Size in Mbytes";
        public const string FileCategoryType = "File category type";
        public const string FileStorageType = "File storage type";
        public const string ImageSize = "Image size";
        /// <summary>
        /// Unlike most labels here, this one and the next keep identifier spelling with no spaces.
        /// </summary>
        public const string FileItemId = "FileItemId";
        public const string FileMetaItemId = "FileMetaItemId";
        public const string Created = "Created";
        public const string UserId = "UserId";
        public const string NumOfDependencies = "Num of dependencies";
    }
}
