using System.Collections.Generic;
using PelveTix.Shared.Core.Models.AuthSync;

namespace PelveTix.Shared.Core.Services.AuthSync
{
    /// <summary>
    /// Keeps role records in step with the auth side, like the application and group sync services.
    /// </summary>
    public interface IAuthSyncRoleService
    {
        RoleSyncModel AddMinimum(RoleMinimumSaveParams model);
        RoleSyncModel GetById(string id);
        IEnumerable<RoleSyncModel> GetAll(string applicationId = null);
        bool Delete(string roleId, bool softDelete = true);
    }
}
