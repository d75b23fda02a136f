/*
 * Declares the read side of file storage. It fetches stored file data asynchronously and lists
 * files by entity, by request or by archive folder URL. It also resolves a transformation by name,
 * a public URL and the icon path for a file extension. Most listing methods take a server address
 * and a tenant id along with the lookup key.
 */
using PelveTix.Base.Core.Models.FileStorage;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileStorage;
using PelveTix.Shared.Core.Models.FileAttachment;
using PelveTix.Shared.Core.Models.FileTransformation;

namespace PelveTix.Base.Server.Areas.Admin.Interfaces;

public interface IFileStorageFetchWebAppService
{
    public Task<FileStorageData> GetFileAsync(string filePath);
    public FileStorageArchieveFileResultViewModel GetRequestArchiveItemFiles(string serverAddress, string requestId, string tenantId);
    public FileTransformationReturnModel GetFileTransformationByName(string fileTransformationName);
    /// <summary>
    /// Both trailing parameters are optional and default to null when the caller leaves them out.
    /// </summary>
    public IEnumerable<FileStorageFileViewModel> GetFilesByEntityId(string serverAddress, string tenantId, string entityId, string fileTransformationId, int? getMetaItemsNearestToImageWidth = null, DisplayTooltipSettings displayTooltipSettings = null);
    public IEnumerable<FileStorageFileViewModel> GetArchieveFilesByFolderUrl(string serverAddress, string tenantId, string folderUrl);
    public FileStorageRequestViewModel GetByRequestId(string requestId);
    public string GetPublicUrl(string publicUrl);
    public string GetExtensionIconPath(string serverAddress, string fileExtension);
}
