using System.Collections.Generic;
using System.Threading.Tasks;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.FileArchiveItem;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Record of every file written to the file storage.
    /// </summary>
    public interface IFileArchiveItemService
    {
        Task<ServiceStatus> AddAsync(FileArchiveItemAddModel model);
        /// <summary>
        /// Deletes the archive record of the file at fileUrl in the named storage.
        /// </summary>
        ServerResponse Delete(string fileUrl, string fileStorageName);
        FileArchiveItemGetModel Get(string fileArchiveItemId);
        IEnumerable<FileArchiveItemGetModel> GetByRequestId(string requestId, string tenantId);
        IEnumerable<FileArchiveItemGetModel> GetByFolderUrl(string folderUrl, string tenantId);
    }
}
