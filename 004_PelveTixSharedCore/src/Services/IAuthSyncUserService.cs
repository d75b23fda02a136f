/*
 * Declares user synchronization operations: add or update, read one or all, latest modification
 * times for users, tenants and groups, custom fields to sync, and delete.
 */
using System;
using System.Collections.Generic;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Core.Models.AuthSync;

namespace PelveTix.Shared.Core.Services;

public interface IAuthSyncUserService
{
    UserSyncModel AddOrUpdate(AuthSharedAddUpdateUserModel model);

    AuthSharedUserSyncModel Get(string userId, bool onlyActiveItemsFlag = true);

    IEnumerable<AuthSharedUserSyncModel> GetAll(bool onlyActiveItemsFlag = true);

    DateTime GetLatestUserModifiedUtc();

    DateTime GetLatestTenantModifiedUtc();

    DateTime GetLatestGroupModifiedUtc();

    List<String> GetUserCustomFieldsToSync();

    /// <summary>
    /// softDelete defaults to true unless a caller passes false.
    /// </summary>
    bool Delete(string userId, bool softDelete = true);
}
