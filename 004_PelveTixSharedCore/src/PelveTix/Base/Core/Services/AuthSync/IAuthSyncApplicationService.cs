/*
 * Keeps application records in sync: add or update one record or a list, read by id or read all,
 * and delete. GetAll's tenantId defaults to null, and deletes are soft unless softDelete is false.
 */
using System.Collections.Generic;
using PelveTix.Shared.Core.Models.AuthSync;

namespace PelveTix.Base.Core.Services.AuthSync
{

    public interface IAuthSyncApplicationService
    {
        IEnumerable<ApplicationSyncModel> AddOrUpdateList(List<ApplicationAddUpdateSaveParams> applications);
        ApplicationSyncModel AddOrUpdate(ApplicationAddUpdateSaveParams application);
        ApplicationSyncModel GetById(string applicationId);
        IEnumerable<ApplicationSyncModel> GetAll(string tenantId = null);
        bool Delete(string applicationId, bool softDelete = true);
    }
}
