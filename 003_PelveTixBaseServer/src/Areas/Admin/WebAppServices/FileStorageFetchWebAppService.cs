/*
 * Builds the admin view models and URLs for stored files: entity files come from file items and
 * their meta items, and archive files come by folder or by request. GetFilesByEntityId is the main
 * path. It loads the items, loads the dependency model once, and maps each meta item to a view
 * model. For images it copies the original's values onto every variant and can keep only the
 * variant nearest a given width. Then it builds tooltip text and sorts newest first. The
 * DisableFileDependencyCount setting gates the dependency lookup, the count, the tooltip entry and
 * the tooltip filter. Tooltip labels are plain string keys, so every method that adds, overwrites,
 * removes or filters them must spell them the same way.
 */
namespace PelveTix.Base.Server.Areas.Admin.WebAppServices
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using PelveTix.Base.Server.Areas.Admin.Interfaces;
    using PelveTix.Shared.Core.Services;
    using PelveTix.Shared.Server.Helpers;
    using PelveTix.Shared.Core.Configuration;
    using System.Text.Json;
    using System.Text.Encodings.Web;
    using PelveTix.Shared.Core.Models.FileTransformation;
    using PelveTix.Auth.Client.Types.FileStorage;
    using PelveTix.Base.Core.Models.FileStorage;
    using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileStorage;
    using System.IO;
    using PelveTix.Base.Core.Services.FileItems;
    using System;
    using PelveTix.Base.Core.Services.FileStorage;
    using PelveTix.Shared.Core.Models.FileAttachment;
    using PelveTix.Shared.Core.Models.FileItem;
    using PelveTix.Shared.Core.Models.FileArchiveItem;
    using PelveTix.Shared.Core.Types;
    using PelveTix.Shared.Server.Configuration;

    /// <summary>
    /// Read-only counterpart of the file storage admin pages: it queries the item services and the
    /// storage handler, and it writes nothing back except to the DisplayTooltipSettings object a
    /// caller passes in.
    /// </summary>
    public class FileStorageFetchWebAppService : IFileStorageFetchWebAppService
    {
        private IFileItemService _fileItemService;
        private IFileArchiveItemService _fileArchiveItemService;

        private IFileTransformationService _fileTransformationService;
        private FileStorageHandler _fileStorageHandler;
        private IFileStorageDependencyWebAppService _fileStorageDependencyWebAppService;
        /// <summary>
        /// Only FileStorageSettings.DisableFileDependencyCount is read from these settings, and it
        /// is checked again in several methods rather than once per call.
        /// </summary>
        private readonly AppSettings _appSettings;

        public FileStorageFetchWebAppService(IFileItemService fileItemService, IFileArchiveItemService fileArchiveItemService,
            IFileTransformationService fileTransformationService, FileStorageHandler fileStorageHandler, IEnvironmentHandler environmentHandler, IFileStorageDependencyWebAppService fileStorageDependencyWebAppService, AppSettings appSettings)
        {
            _fileItemService = fileItemService;
            _fileArchiveItemService = fileArchiveItemService;
            _fileTransformationService = fileTransformationService;
            _fileStorageHandler = fileStorageHandler;
            _fileStorageDependencyWebAppService = fileStorageDependencyWebAppService;
            _appSettings = appSettings;
        }

        /// <summary>
        /// Returns whatever the storage handler yields for the path, without changes.
        /// </summary>
        public async Task<FileStorageData> GetFileAsync(string path)
        {
            var result = await _fileStorageHandler.GetFileAsync(path);
            return result;
        }

        /// <summary>
        /// The result carries the request id even when no archive items match, in which case no
        /// file entries are added.
        /// </summary>
        public FileStorageArchieveFileResultViewModel GetRequestArchiveItemFiles(string serverAddress, string requestId, string tenantId)
        {
            var returnValue = new FileStorageArchieveFileResultViewModel() { RequestId = requestId };
            var archiveItems = _fileArchiveItemService.GetByRequestId(requestId, tenantId).ToList();

            if (archiveItems != null)
            {
                foreach (var file in archiveItems)
                {
                    // The get URL embeds the archive item's creation ticks, so a re-created file
                    // gets a different URL; the delete URL carries no ticks.
                    returnValue.FileItems.Add(
                        new FileStorageArchieveFileItemViewModel
                            {
                                UploadFileName = file.OriginalFileName,
                                FileName = file.FileName,
                                FileUrl = file.FileUrl,
                                FileGetUrl = GetFileHandlerGetPath(serverAddress, file.FileUrl, file.CreatedUtc.Ticks),
                                FileDeleteUrl = GetFileHandlerDeletePath(serverAddress, file.FileUrl)
                            });
                }
            }

            return returnValue;
        }

        public FileTransformationReturnModel GetFileTransformationByName(string fileTransformationName)
        {
            return _fileTransformationService.GetByName(fileTransformationName);
        }

        /// <summary>
        /// Returns one view model per meta item, or one per image file item when
        /// getMetaItemsNearestToImageWidth is positive. displayTooltipSettings may be null; a null
        /// or empty HtmlTitleDefinitions means every tooltip entry is shown.
        /// </summary>
        public IEnumerable<FileStorageFileViewModel> GetFilesByEntityId(
            string serverAddress,
            string tenantId,
            string entityId,
            string fileTransformationId,
            int? getMetaItemsNearestToImageWidth = null, DisplayTooltipSettings displayTooltipSettings = null)
        {
            var returnFileItems = new List<FileStorageFileViewModel>();

            var fileItems = _fileItemService.GetByEntityId(tenantId, entityId, fileTransformationId).ToList();
            // Fetched once per call and reused for every meta item; when dependency counting is
            // disabled this is an empty model and is never queried.
            var fileStorageDependencyModel = GetFileStorageDependencyModel(serverAddress, tenantId);

            foreach (var fileItem in fileItems)
            {
                var fileViewModelItems = new List<FileStorageFileViewModel>();

                foreach (var metaItem in fileItem.FileMetaItems)
                {
                    // LongFileName is the last segment of the storage URL. FileName comes from
                    // TryGetUploadedFileName, which also gets the category and dimensions. The
                    // content type used for IsInlineMimeType is derived from that FileName, not
                    // from metaItem.MimeType.
                    var longFileName = Path.GetFileName(metaItem.FileUrl);
                    var fileName = FileItemService.TryGetUploadedFileName(metaItem.FileUrl, fileItem.FileCategoryType, metaItem.Width, metaItem.Height);
                    var fileExtension = Path.GetExtension(metaItem.FileUrl);
                    var contentType = _fileStorageHandler.GetContentTypeFromFileName(fileName);

                    var fileViewModelItem = new FileStorageFileViewModel
                    {
                        LongFileName = longFileName,
                        FileName = fileName,
                        FileUrl = metaItem.FileUrl,
                        MimeType = metaItem.MimeType,
                        ContentSizeInBytes = metaItem.ContentSizeInBytes,
                        IsOriginal = metaItem.IsOriginal,
                        FileCategoryType = fileItem.FileCategoryType,
                        FileStorageType = fileItem.FileStorageType,
                        FileGetUrl = GetFileHandlerGetPath(serverAddress, metaItem.FileUrl, metaItem.CreatedUtc.Ticks),
                        CreatedUtc = metaItem.CreatedUtc,
                        CreatedUtcString = metaItem.CreatedUtc.ToString(),
                        Height = metaItem.Height,
                        Width = metaItem.Width,
                        EntityId = fileItem.EntityId,
                        FileTranformationId = fileItem.FileTransformationId,
                        FileItemId = metaItem.FileItemId,
                        FileMetaItemId = metaItem.FileMetaItemId,
                        IsEntityFile = true,
                        FileArchieveId = null,
                        Id = metaItem.FileItemId,
                        FileIconUrl = GetExtensionIconPath(serverAddress, fileExtension),
                        FileExtension = fileExtension,
                        IsInlineMimeType = _fileStorageHandler.IsInlineMimeType(contentType),
                        IsImage = FileIsAnImage(fileItem)
                    };

                    // Dependencies are matched on the exact URL: the public storage URL for S3
                    // files, otherwise the GetFile handler URL including its t ticks parameter. A
                    // reference that uses another form of the URL is not counted.
                    var fileGetUrl = fileViewModelItem.FileUrl;

                    if (fileViewModelItem.FileStorageType.Equals(FileStorageType.AwsS3StorageFile))
                    {
                        fileGetUrl = GetPublicUrl(fileViewModelItem.FileUrl);
                    }
                    else
                    {
                        fileGetUrl = fileViewModelItem.FileGetUrl;
                    }

                    // The count is the number of dependency URL items whose FullUrl equals
                    // fileGetUrl, computed separately for each meta item.
                    if (!_appSettings.FileStorageSettings.DisableFileDependencyCount)
                    {
                        fileViewModelItem.NumOfDependencies = fileStorageDependencyModel.UrlItems.Count(x => x.FullUrl == fileGetUrl);
                    }

                    // Built after NumOfDependencies is set so that the dependency entry in the
                    // tooltip holds the counted value.
                    fileViewModelItem.HtmlTitleDictionary = CreateHtmlTitleDictionary(fileViewModelItem);
                    if (!string.IsNullOrEmpty(fileViewModelItem.FileUrl) && !string.IsNullOrEmpty(fileViewModelItem.FileName))
                    {
                        // Replace removes every occurrence of the name, so "a/b/photo.jpg" with
                        // FileName "photo.jpg" gives "a/b/". If the name is not in the URL,
                        // FolderUrl equals FileUrl.
                        fileViewModelItem.FolderUrl = fileViewModelItem.FileUrl.Replace(fileViewModelItem.FileName, "");
                    }

                    // Only the Image category gets a real thumbnail URL. ImageVector and all other
                    // categories show the extension icon, even though IsImage is true for
                    // ImageVector.
                    if (fileItem.FileCategoryType.Equals(FileCategoryType.Image))
                    {
                        fileViewModelItem.FileImageThumbUrl = GetFileHandlerGetPath(serverAddress, metaItem.FileUrl, metaItem.CreatedUtc.Ticks);
                    }
                    else
                    {
                        fileViewModelItem.FileImageThumbUrl = fileViewModelItem.FileIconUrl;
                    }

                    fileViewModelItem.FileCategoryTypeName = fileViewModelItem.FileCategoryType.GetDisplayName();
                    fileViewModelItem.FileCategoryTypeDescription = fileViewModelItem.FileCategoryType.GetDisplayDescription();

                    fileViewModelItems.Add(fileViewModelItem);
                }

                // For raster images, every variant is made to point at the original's GetFile URL.
                // Their tooltip entries are overwritten with the original's name, size and
                // dependency count. If no variant is marked original, each keeps its own values.
                if (fileItem.FileCategoryType.Equals(FileCategoryType.Image))
                {
                    var originalFileViewModelItem = fileViewModelItems.FirstOrDefault(x => x.IsOriginal == true);

                    if (originalFileViewModelItem != null)
                    {
                        foreach (var fileViewModelItem in fileViewModelItems)
                        {
                            fileViewModelItem.FileGetUrl = originalFileViewModelItem.FileGetUrl;
                            AddHtmlDictionary(fileViewModelItem.HtmlTitleDictionary, "Long file name", originalFileViewModelItem.LongFileName);
                            AddHtmlDictionary(fileViewModelItem.HtmlTitleDictionary, "Image size", $"{originalFileViewModelItem.Width.ToString()}x{originalFileViewModelItem.Height.ToString()}");
                            AddHtmlDictionary(fileViewModelItem.HtmlTitleDictionary, "Size in bytes", originalFileViewModelItem.ContentSizeInBytes.ToString());
                            var sizeInKiloBytes = GetSizeInKiloBytesAsString(originalFileViewModelItem.ContentSizeInBytes);
                            AddHtmlDictionary(fileViewModelItem.HtmlTitleDictionary, "Size in Kbytes", sizeInKiloBytes);
                            var sizeInMegaBytes = GetSizeInMegaBytesAsString(originalFileViewModelItem.ContentSizeInBytes);
                            AddHtmlDictionary(fileViewModelItem.HtmlTitleDictionary, "Size in Mbytes", sizeInMegaBytes);

                            if (!_appSettings.FileStorageSettings.DisableFileDependencyCount)
                            {
                                AddHtmlDictionary(fileViewModelItem.HtmlTitleDictionary, "Num of dependencies", originalFileViewModelItem.NumOfDependencies.ToString());
                                fileViewModelItem.NumOfDependencies = originalFileViewModelItem.NumOfDependencies;
                            }
                        }
                    }

                    // Picks the single variant whose Width is closest to the target. Example:
                    // widths 150, 600 and 1200 with target 500 give differences 350, 100 and 700,
                    // so 600 wins. Ties keep the first variant seen, because the comparison is
                    // strict. Variants with a null Width are skipped, and if all are null the file
                    // item contributes nothing.
                    if (getMetaItemsNearestToImageWidth != null && getMetaItemsNearestToImageWidth > 0)
                    {
                        var neatestWidth = getMetaItemsNearestToImageWidth.Value;
                        int nearestDif = Int32.MaxValue;
                        FileStorageFileViewModel nearestFileViewModelItem = null;

                        foreach (var fileViewModelItem in fileViewModelItems)
                        {
                            if (fileViewModelItem.Width != null)
                            {
                                var dif = (int)(fileViewModelItem.Width - neatestWidth);

                                if (dif < 0)
                                {
                                    dif *= -1;
                                }

                                if (dif < nearestDif)
                                {
                                    nearestFileViewModelItem = fileViewModelItem;
                                    nearestDif = dif;
                                }
                            }
                        }

                        if (nearestFileViewModelItem != null)
                        {
                            returnFileItems.Add(nearestFileViewModelItem);
                        }
                    }
                    else
                    {
                        // With no positive target width, every variant of the image is returned.
                        returnFileItems.AddRange(fileViewModelItems);
                    }
                }
                else
                {
                    // Files that are not raster images always return all their meta items.
                    returnFileItems.AddRange(fileViewModelItems);
                }
            }

            // When counting is disabled, the dependency label is filtered out of the caller's
            // settings object itself, so the change is visible to the caller after this returns.
            if (_appSettings.FileStorageSettings.DisableFileDependencyCount)
            {
                if ((displayTooltipSettings?.HtmlTitleDefinitions ?? Enumerable.Empty<string>()).Any())
                {
                    RemoveNumOfDependencyHtmlTitleDefinition(displayTooltipSettings);
                }
            }

            foreach (var file in returnFileItems)
            {
                // Tooltip text is built only after the variant selection, and only for the view
                // models actually returned.
                file.HtmlTitle = CreateHtmlStringFromDictionary(file.HtmlTitleDictionary, displayTooltipSettings?.HtmlTitleDefinitions ?? Enumerable.Empty<string>());
            }

            // Sorted newest first across all file items, so variants of different files may
            // interleave.
            returnFileItems = returnFileItems.OrderByDescending(x => x.CreatedUtc).ToList();
            return returnFileItems;
        }

        /// <summary>
        /// Maps the archive items stored under a folder URL. Entity-related ids stay null, and no
        /// dependency lookup is made. Tooltips are unfiltered, because an empty definition list is
        /// passed.
        /// </summary>
        public IEnumerable<FileStorageFileViewModel> GetArchieveFilesByFolderUrl(string serverAddress, string tenantId, string folderUrl)
        {
            var returnFileItems = new List<FileStorageFileViewModel>();

            var fileArchiveItems = _fileArchiveItemService.GetByFolderUrl(folderUrl, tenantId).ToList();

            foreach (var fileArchiveItem in fileArchiveItems)
            {
                var fileExtension = Path.GetExtension(fileArchiveItem.FileUrl);
                // Content type is taken from the stored FileName, while the icon uses the
                // extension of FileUrl.
                var contentType = _fileStorageHandler.GetContentTypeFromFileName(fileArchiveItem.FileName);

                var fileViewModelItem = new FileStorageFileViewModel
                {
                    LongFileName = fileArchiveItem.OriginalFileName,
                    FileName = fileArchiveItem.FileName,
                    FileUrl = fileArchiveItem.FileUrl,
                    MimeType = fileArchiveItem.FileMimeType,
                    ContentSizeInBytes = fileArchiveItem.FileContentLengthInBytes,
                    IsOriginal = fileArchiveItem.IsOriginal,
                    FileCategoryType = fileArchiveItem.FileCategoryType,
                    FileStorageType = fileArchiveItem.FileStorageType,
                    FileGetUrl = GetFileHandlerGetPath(serverAddress, fileArchiveItem.FileUrl, fileArchiveItem.CreatedUtc.Ticks),
                    CreatedUtc = fileArchiveItem.CreatedUtc,
                    CreatedUtcString = fileArchiveItem.CreatedUtc.ToString(),
                    Height = fileArchiveItem.FileStorageImageInfoHeight,
                    Width = fileArchiveItem.FileStorageImageInfoWidth,
                    FileArchieveId = fileArchiveItem.FileArchiveItemId,
                    FolderUrl = fileArchiveItem.FolderUrl,
                    IsEntityFile = fileArchiveItem.IsEntityFile,
                    EntityId = null,
                    FileTranformationId = null,
                    FileItemId = null,
                    FileMetaItemId = null,
                    Id = fileArchiveItem.FileArchiveItemId,
                    FileIconUrl = GetExtensionIconPath(serverAddress, fileExtension),
                    FileExtension = fileExtension,
                    IsInlineMimeType = _fileStorageHandler.IsInlineMimeType(contentType),
                    IsImage = FileIsAnImage(fileArchiveItem)
                };

                fileViewModelItem.HtmlTitleDictionary = CreateHtmlTitleDictionary(fileViewModelItem);

                if (fileViewModelItem.FileCategoryType.Equals(FileCategoryType.Image))
                {
                    fileViewModelItem.FileImageThumbUrl = GetFileHandlerGetPath(serverAddress, fileViewModelItem.FileUrl, fileViewModelItem.CreatedUtc.Ticks);
                }
                else
                {
                    fileViewModelItem.FileImageThumbUrl = fileViewModelItem.FileIconUrl;
                }

                fileViewModelItem.HtmlTitle = CreateHtmlStringFromDictionary(fileViewModelItem.HtmlTitleDictionary, Enumerable.Empty<string>());
                returnFileItems.Add(fileViewModelItem);
            }

            returnFileItems = returnFileItems.OrderByDescending(x => x.CreatedUtc).ToList();
            return returnFileItems;
        }

        /// <summary>
        /// Wraps the item service's result for the request in a view model without further mapping.
        /// </summary>
        public FileStorageRequestViewModel GetByRequestId(string requestId)
        {
            var returnValue = new FileStorageRequestViewModel();
            returnValue.FileItems = _fileItemService.GetByRequestId(requestId);
            return returnValue;
        }

        /// <summary>
        /// Resolves a storage URL to its public form through the storage handler.
        /// </summary>
        public string GetPublicUrl(string publicUrl)
        {
            return _fileStorageHandler.GetPublicFileUrl(publicUrl);
        }

        public static string GetFileHandlerGetPath(string serverAddress, string filePath, long? createdDateTicks = null)
        {
            var result = string.Empty;
            createdDateTicks = createdDateTicks ?? DateTime.Now.Ticks;

            if (serverAddress.EndsWith("/"))
            {
                serverAddress = serverAddress.Substring(0, serverAddress.Length - 1);
            }

            result = $"{serverAddress}/Admin/FileStorage/GetFile?filePath={filePath}&t={createdDateTicks}";

            return result;
        }

        /// <summary>
        /// Same address handling as the get path, but with no ticks parameter, so the delete URL
        /// depends only on the server address and the file path.
        /// </summary>
        public static string GetFileHandlerDeletePath(string serverAddress, string filePath)
        {
            if (serverAddress.EndsWith("/"))
            {
                serverAddress = serverAddress.Substring(0, serverAddress.Length - 1);
            }

            var returnValue = serverAddress + "/Admin/FileStorage/DeleteFile?filePath=" + filePath;
            return returnValue;
        }

        /// <summary>
        /// Unlike the two static URL builders, this one rejects a blank server address and trims
        /// every trailing slash. The extension is trimmed, its leading dots are removed and it is
        /// lower-cased, so " .PNG" becomes "png.svg". A blank or unlisted extension maps to
        /// "unknown.svg".
        /// </summary>
        public string GetExtensionIconPath(string serverAddress, string fileExtension)
        {
            if (string.IsNullOrWhiteSpace(serverAddress))
            {
                throw new ArgumentException("serverAddress can't be empty.", nameof(serverAddress));
            }

            if (string.IsNullOrWhiteSpace(fileExtension))
            {
                fileExtension = string.Empty;
            }

            serverAddress = serverAddress.TrimEnd('/');
            fileExtension = fileExtension.Trim().TrimStart('.').ToLowerInvariant();

            var fileName = KnownExtensions.Contains(fileExtension)
                ? fileExtension + ".svg"
                : "unknown.svg";

            var returnValue = serverAddress + "/base/images/file-extensions/" + fileName;
            return returnValue;
        }

        /// <summary>
        /// Inserts the entry or overwrites an existing value, so later calls for the same label
        /// replace earlier ones instead of throwing.
        /// </summary>
        private static void AddHtmlDictionary(Dictionary<string, string> htmlDictionary, string key, string value)
        {
            if (!htmlDictionary.ContainsKey(key))
            {
                htmlDictionary.Add(key, value);
            }
            else
            {
                htmlDictionary[key] = value;
            }
        }

        /// <summary>
        /// Builds the label-to-value map behind the tooltip text. Id values may be null, as in
        /// archive files. The dependency entry is present only when counting is enabled, and the
        /// image size entry only for the Image category. Built with collection initializer Add
        /// calls, so a repeated label here would throw.
        /// </summary>
        private Dictionary<string, string> CreateHtmlTitleDictionary(FileStorageFileViewModel file)
        {
            var sizeInKiloBytes = GetSizeInKiloBytesAsString(file.ContentSizeInBytes);
            var sizeInMegaBytes = GetSizeInMegaBytesAsString(file.ContentSizeInBytes);

            var returnDictionary = new Dictionary<string, string>
            {
                { "File name", file.FileName },
                { "Long file name", file.LongFileName},
                { "Mime type", file.MimeType },
                { "Size in bytes", file.ContentSizeInBytes.ToString() },
                { "Size in Kbytes", sizeInKiloBytes },
                { "Size in Mbytes", sizeInMegaBytes },
                { "File category type", file.FileCategoryType.ToString() },
                { "File storage type", file.FileStorageType.ToString() },
                { "FileItemId", file.FileItemId },
                { "FileMetaItemId", file.FileMetaItemId }
            };

            if (!_appSettings.FileStorageSettings.DisableFileDependencyCount)
            {
                returnDictionary.Add("Num of dependencies", file.NumOfDependencies.ToString());
            }

            if (file.FileCategoryType == FileCategoryType.Image)
            {
                returnDictionary.Add("Image size", file.Width.ToString() + "x" + file.Height.ToString());
            }

            AddHtmlDictionary(returnDictionary, "Created", file.CreatedUtc.ToString());
            return returnDictionary;
        }

        /// <summary>
        /// Divides by 1024 in decimal and formats to two places, so 1536 bytes gives "1.50". Zero
        /// or negative sizes give "0". The decimal separator follows the current culture.
        /// </summary>
        private static string GetSizeInKiloBytesAsString(long sizeInBytes)
        {
            var sizeInKiloBytes = "0";

            if (sizeInBytes > 0)
            {
                var kiloBytes = ((decimal)sizeInBytes) / new decimal(1024);
                sizeInKiloBytes = $"{kiloBytes:0.00}";
            }

            return sizeInKiloBytes;
        }

        /// <summary>
        /// Divides by 1024 * 1024 = 1048576, so 3145728 bytes gives "3.00". Zero or negative sizes
        /// give "0", and the format is the same as for kilobytes.
        /// </summary>
        private static string GetSizeInMegaBytesAsString(long sizeInBytes)
        {
            var sizeInKiloBytes = "0";

            if (sizeInBytes > 0)
            {
                var megaBytes = ((decimal)sizeInBytes) / new decimal(1024 * 1024);
                sizeInKiloBytes = $"{megaBytes:0.00}";
            }

            return sizeInKiloBytes;
        }

        /// <summary>
        /// Writes one "Label: value" line per entry, each ending in Environment.NewLine. An empty
        /// allowed list lets every entry through. Values longer than 50 characters keep their last
        /// 50 with a "..." prefix, so the end of a long path stays visible. The dependency entry is
        /// removed from the passed dictionary itself when counting is disabled.
        /// </summary>
        private string CreateHtmlStringFromDictionary(Dictionary<string, string> dictionary, IEnumerable<string> allowedHtmlDefinitionTitles)
        {
            var result = string.Empty;
            var newLine = Environment.NewLine;
            var maxCharacters = 50;

            if (_appSettings.FileStorageSettings.DisableFileDependencyCount)
            {
                dictionary.Remove("Num of dependencies");
            }

            foreach (var item in dictionary)
            {
                if (!allowedHtmlDefinitionTitles.Any() || allowedHtmlDefinitionTitles.Contains(item.Key))
                {
                    var value = item.Value;

                    if (!string.IsNullOrEmpty(value) && value.Length > maxCharacters)
                    {
                        value = "..." + value[^maxCharacters..];
                    }

                    result = result + item.Key + ": " + value + newLine;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns an empty model when counting is disabled, so the dependency service is not
        /// called at all.
        /// </summary>
        private FileStorageDependencyModel GetFileStorageDependencyModel(string serverAddress, string tenantId)
        {
            if (_appSettings.FileStorageSettings.DisableFileDependencyCount)
            {
                return new FileStorageDependencyModel();
            }

            return _fileStorageDependencyWebAppService.GetAllFileDependencies(serverAddress, tenantId);
        }

        /// <summary>
        /// Replaces the definitions with a lazy Where over the previous sequence, dropping only
        /// exact matches of the dependency label.
        /// </summary>
        private static void RemoveNumOfDependencyHtmlTitleDefinition(DisplayTooltipSettings displayTooltipSettings)
        {
            if (displayTooltipSettings.HtmlTitleDefinitions.Contains("Num of dependencies"))
            {
                displayTooltipSettings.HtmlTitleDefinitions = displayTooltipSettings.HtmlTitleDefinitions.Where(htmlTitleDefinition => !htmlTitleDefinition.Equals("Num of dependencies"));
            }
        }

        /// <summary>
        /// Counts both raster and vector images as images.
        /// </summary>
        private bool FileIsAnImage(FileItemGetModel fileItemGetModel)
        {
            return fileItemGetModel.FileCategoryType == FileCategoryType.Image || fileItemGetModel.FileCategoryType == FileCategoryType.ImageVector;
        }

        /// <summary>
        /// Same test as the file item overload, applied to archive items.
        /// </summary>
        private bool FileIsAnImage(FileArchiveItemGetModel fileArchiveItemGetModel)
        {
            return fileArchiveItemGetModel.FileCategoryType == FileCategoryType.Image || fileArchiveItemGetModel.FileCategoryType == FileCategoryType.ImageVector;
        }

        /// <summary>
        /// Extensions that have a named icon. Lookups ignore case, although GetExtensionIconPath
        /// already lower-cases its input; any other extension falls back to the unknown icon.
        /// </summary>
        private static readonly HashSet<string> KnownExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "3ds", "aac", "ai", "avi", "bmp", "cad", "cdr", "css", "dat", "dll", "doc", "docx", "eps", "fla", "flv",
            "gif", "html", "indd", "info", "iso", "jpeg", "jpg", "js", "midi", "mov", "mp3", "mpg", "pdf", "php",
            "png", "ppt", "pptx", "ps", "psd", "raw", "sql", "svg", "tif", "tiff", "txt", "wmv", "xls", "xlsx", "xml",
            "zip"
        };

    }
}
