using System.Collections.Generic;
using PelveTix.Shared.Core.Models.AuthSync;

namespace PelveTix.Shared.Core.Services.AuthSync
{
    /// <summary>
    /// Keeps tenant records in step with the auth side, like the application and group sync
    /// services.
    /// </summary>
    public interface IAuthSyncTenantService
    {
        TenantSyncModel AddMinimum(TenantMinimumSaveParams model);
        TenantSyncModel AddOrUpdate(TenantAddUpdateSaveParams model);
        TenantSyncModel GetById(string id);
        IEnumerable<TenantSyncModel> GetAll();
        bool Delete(string tenantId, bool softDelete = true);
    }
}
