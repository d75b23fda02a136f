/*
 * Keeps group records in sync: add with minimal fields, add or update in full, read by id or read
 * all, and delete. Deletes are soft unless softDelete is false.
 */
using System.Collections.Generic;
using PelveTix.Shared.Core.Models.AuthSync;

namespace PelveTix.Base.Core.Services.AuthSync
{

    public interface IAuthSyncGroupService
    {
        GroupSyncModel AddMinimum(GroupMinimumSaveParams model);
        GroupSyncModel AddOrUpdate(GroupAddUpdateSaveParams model);
        GroupSyncModel GetById(string id);
        IEnumerable<GroupSyncModel> GetAll(string tenantId = null);
        bool Delete(string groupId, bool softDelete = true);
    }
}
