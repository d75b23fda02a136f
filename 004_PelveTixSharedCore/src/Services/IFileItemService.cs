using System.Collections.Generic;
using System.Threading.Tasks;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.FileItem;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Files attached to entities, with their transformed variants.
    /// </summary>
    public interface IFileItemService
    {
        Task<ServiceStatus> AddAsync(FileItemAddModel model);
        Task<ServiceStatus> DeleteAsync(string fileItemId);
        FileItemGetModel Get(string fileItemId);
        /// <summary>
        /// Takes no tenant id, unlike GetByEntityId.
        /// </summary>
        IEnumerable<FileItemGetModel> GetByRequestId(string requestId);
        /// <summary>
        /// fileTranformationId picks which transformed variant of the entity's files is returned.
        /// </summary>
        IEnumerable<FileItemGetModel> GetByEntityId(string tenantId, string entityId, string fileTranformationId);
    }
}
