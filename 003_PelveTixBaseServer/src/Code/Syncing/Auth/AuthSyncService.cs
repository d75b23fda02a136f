/*
 * Pulls users, tenants, groups and applications from a remote GraphQL auth service and writes them
 * into local stores through the Auth*Service classes. Users, tenants and groups are fetched
 * incrementally: each sync asks the local user service for the newest stored modification time and
 * requests only records changed from then on, deleted ones included. Applications are fetched in
 * full each time. Every Sync method catches any exception, logs it and returns false, and also
 * returns false when the response list is null; otherwise it returns true. Each call requests one
 * page from skip 0.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Models.Auth;
using PelveTix.Base.Core.Services.AuthSync;
using PelveTix.Base.Server.Code.Syncing.Auth.Responses;

// ReSharper disable once CheckNamespace
namespace PelveTix.Base.Server.Code.Syncing.Auth
{
    public class AuthSyncService
    {
        #region Private Fields

        private readonly IGraphQLClientAuthService _graphQlClientAuthService;
        /// <summary>
        /// Besides storing users, this service also supplies the tenant and group watermarks and
        /// the custom field id list used by the other Sync methods.
        /// </summary>
        private readonly AuthUserService _authUserService;
        private readonly AuthTenantService _authTenantService;
        private readonly AuthGroupService _authGroupService;
        private readonly AuthApplicationService _authApplicationService;
        private readonly ILogger _logger;

        #endregion

        public AuthSyncService(IGraphQLClientAuthService graphQlClientAuthService,
            ILogger<AuthSyncService> logger,
            AuthUserService authUserService,
            AuthTenantService authTenantService, AuthGroupService authGroupService,
            AuthApplicationService authApplicationService)
        {
            _graphQlClientAuthService = graphQlClientAuthService;
            _authUserService = authUserService;
            _authTenantService = authTenantService;
            _authGroupService = authGroupService;
            _authApplicationService = authApplicationService;
            _logger = logger;
        }

        /// <summary>
        /// Delegates to the user service; the Sync methods never call it, and callers pass the
        /// tenant list to them.
        /// </summary>
        public List<string> GetAllowedTenantIds()
        {
            return _authUserService.GetAllowedTenantIds();
        }

        /// <summary>
        /// Returns true when a non-null list came back and every user was saved; an empty list also
        /// counts as true.
        /// </summary>
        public bool SyncUsers(List<string> tenantIds)
        {
            try
            {
                // Watermark for the incremental fetch: only users modified from this time on are
                // requested.
                var lastModifiedDateUtc = _authUserService.GetLatestUserModifiedUtc();
                _logger.LogDebug($"Latest modified date is: {lastModifiedDateUtc} (UTC)");
                // The same custom field ids are sent with the query so the response carries those
                // fields' values per user.
                var customFields = _authUserService.GetUserCustomFieldsToSync();
                _logger.LogDebug($"Amount of custom fields to sync: {customFields.Count}");
                // One page of at most 500 users from offset 0; the default take of 2000 does not
                // apply here.
                var syncResponse = GetAllUsersResponse(tenantIds, customFields, lastModifiedDateUtc, 500, 0);
                // Null means the response had no users_sync list; this path returns false without
                // touching the store.
                if (syncResponse.users_sync == null)
                {
                    _logger.LogDebug("There are no users in need of sync.");
                    return false;
                }

                _logger.LogDebug($"Amount of modified users to sync: {syncResponse.users_sync.Count}");
                foreach (var user in syncResponse.users_sync)
                {
                    // Missing nested objects are replaced with empty ones because the Select calls
                    // below throw on a null source, which would land in the catch and abort the
                    // whole sync.
                    if (user.detail == null) user.detail = new UsersResponse.Detail();
                    if (user.Tenants == null) user.Tenants = new List<UsersResponse.Tenant>();
                    if (user.groups == null) user.groups = new List<UsersResponse.Group>();
                    if (user.roles == null) user.roles = new List<UsersResponse.Role>();
                    // Each role's entity list gets the same treatment, since it is projected with
                    // its own Select.
                    foreach (var role in user.roles)
                    {
                        if (role.roleEntities == null) role.roleEntities = new List<UsersResponse.RoleEntity>();
                    }

                    if (user.customFieldValues == null)
                        user.customFieldValues = new List<UsersResponse.CustomFieldValue>();
                    // Maps the GraphQL shape onto the store model; FirstName and LastName come out
                    // null when detail was missing and replaced above.
                    var addUser = new AddUpdateAuthUserModel
                    {
                        UserId = user.userId,
                        DisplayName = user.displayName,
                        FirstName = user.detail.firstName,
                        LastName = user.detail.lastName,
                        ModifiedUtc = user.modifiedUtc,
                        DeletedUtc = user.deletedUtc,
                        Tenants = user.Tenants.Select(x =>
                            new AuthTenantModel
                            {
                                Name = x.name,
                                TenantId = x.tenantId,
                                ModifiedUtc = x.modifiedUtc,
                                CreatedUtc = x.createdUtc
                            }).ToList(),
                        Groups = user.groups.Select(x =>
                            new AuthGroupModel
                            {
                                GroupId = x.groupId,
                                Name = x.name,
                                TenantId = x.tenantId,
                                CreatedUtc = x.createdUtc,
                                ModifiedUtc = x.modifiedUtc
                            }).ToList(),
                        Roles = user.roles.Select(x =>
                            new AuthRoleModel
                            {
                                RoleId = x.roleId,
                                Name = x.name,
                                IsEntityRole = x.isEntityRole,
                                RoleEntities = x.roleEntities.Select(y =>
                                        new AuthRoleEntityModel { Name = y.name, EntityId = y.entityId })
                                    .ToList()
                            }).ToList(),
                        CustomFieldValues = user.customFieldValues.Select(x =>
                            new AuthCustomFieldValueModel
                            {
                                CustomFieldId = x.customFieldId,
                                Value = x.value,
                                TenantId = x.tenantId
                            }).ToList()
                    };

                    // Users are saved one at a time; if one throws, the loop stops and this method
                    // does nothing to undo users already passed in.
                    _authUserService.AddOrUpdate(addUser);
                }
                return true;
            }
            catch (Exception e)
            {
                // The exception is logged with its stack and swallowed, so callers only see false.
                _logger.LogError(e, "Failed to sync users!");
                return false;
            }
        }

        public bool SyncTenants(List<string> allowedTenantIds)
        {
            try
            {
                // The tenant watermark also comes from the user service, not the tenant service.
                var lastModifiedDateUtc = _authUserService.GetLatestTenantModifiedUtc();
                // One page of at most 200 tenants; deletedUtc is passed through so the store can
                // mark deletions.
                var syncResponse = GetAllTenants(allowedTenantIds, lastModifiedDateUtc, 200, 0);
                if (syncResponse.tenants_sync == null) return false;

                foreach (var tenant in syncResponse.tenants_sync)
                {
                    _authTenantService.AddOrUpdate(new AuthTenantService.TenantAddUpdateSaveParams
                    {
                        TenantId = tenant.tenantId,
                        Name = tenant.name,
                        ModifiedUtc = tenant.modifiedUtc,
                        DeletedUtc = tenant.deletedUtc
                    });
                }

                return true;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to sync tenants!");
                return false;
            }
        }

        public bool SyncApplications(List<string> allowedTenantIds)
        {
            try
            {
                // No watermark or paging: every application for the given tenants is requested on
                // each run.
                var response = GetAllApplications(allowedTenantIds);
                if (response.applications_sync == null) return false;

                foreach (var application in response.applications_sync)
                {
                    // Null role lists become empty so the nested Select below does not throw.
                    if (application.roles == null) application.roles = new List<ApplicationsResponse.ApplicationRole>();
                }

                // Unlike the other syncs, all applications go to the store in a single AddOrUpdate
                // call.
                _authApplicationService.AddOrUpdate(response.applications_sync.Select(application =>
                    new AuthApplicationService.ApplicationAddUpdateSaveParams
                    {
                        ApplicationId = application.applicationId,
                        Name = application.name,
                        SystemUrl = application.systemUrl,
                        TenantId = application.tenantId,
                        Roles = application.roles.Select(y => new AuthApplicationService.ApplicationRoleSaveParams
                        {
                            RoleId = y.roleId,
                            Name = y.name,
                        }).ToList()
                    }).ToList());

                return true;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to sync applications!");
                return false;
            }
        }

        public bool SyncGroups(List<string> allowedTenantIds)
        {
            try
            {
                // Group watermark; at most 200 groups are requested from offset 0.
                var lastModifiedDateUtc = _authUserService.GetLatestGroupModifiedUtc();
                // Groups are queried with the user custom field id list, so group custom field
                // values are limited to those same fields.
                var customFields = _authUserService.GetUserCustomFieldsToSync();
                var result = GetAllGroups(allowedTenantIds, customFields, lastModifiedDateUtc, 200, 0);
                if (result.groups_sync == null) return false;

                foreach (var group in result.groups_sync)
                {
                    // CustomFieldValues starts empty so a group with no values still saves with an
                    // empty list rather than null.
                    var saveAuthGroupModel = new AuthGroupService.GroupAddUpdateSaveParams
                    {
                        GroupId = @group.groupId,
                        TenantId = @group.tenantId,
                        Name = @group.name,
                        ModifiedUtc = @group.modifiedUtc,
                        DeletedUtc = @group.deletedUtc,
                        CustomFieldValues = new List<AuthCustomFieldValueModel>()
                    };
                    if (group.customFieldValues != null)
                    {
                        var customFields2 = group.customFieldValues.Select(x =>
                            new AuthCustomFieldValueModel
                            {
                                CustomFieldId = x.customFieldId,
                                Value = x.value,
                                TenantId = x.tenantId
                            }).ToList();
                        saveAuthGroupModel.CustomFieldValues = customFields2;
                    }

                    _authGroupService.AddOrUpdate(saveAuthGroupModel);
                }

                return true;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to sync groups!");
                return false;
            }
        }

        /// <summary>
        /// Builds the query text and runs it through the GraphQL client, which returns the result
        /// typed as UsersResponse.
        /// </summary>
        private UsersResponse GetAllUsersResponse(List<string> tenantIds, List<string> customFieldIds,
            DateTime fromModifiedUtc, int take = 2000, int skip = 0)
        {
            var query = GraphQLAuthQueries.GetUsersQuery(tenantIds, customFieldIds, fromModifiedUtc, take, skip);

            var result = _graphQlClientAuthService.GetQueryResult<UsersResponse>(query);
            return result;
        }

        private TenantsResponse GetAllTenants(List<string> tenantIds, DateTime fromModifiedUtc, int take = 2000,
            int skip = 0)
        {
            var query = GraphQLAuthQueries.GetTenantsQuery(tenantIds, fromModifiedUtc, take, skip);

            var result = _graphQlClientAuthService.GetQueryResult<TenantsResponse>(query);
            return result;
        }

        private GroupsResponse GetAllGroups(List<string> tenantIds, List<string> customFieldIds,
            DateTime fromModifiedUtc, int take = 2000, int skip = 0)
        {
            var query =
                GraphQLAuthQueries.GetGroupsQuery(tenantIds, customFieldIds, fromModifiedUtc, take, skip);

            var result = _graphQlClientAuthService.GetQueryResult<GroupsResponse>(query);
            return result;
        }

        /// <summary>
        /// Takes only tenant ids; the applications query has no date, paging or deleted filter.
        /// </summary>
        private ApplicationsResponse GetAllApplications(List<string> tenantIds)
        {
            var query = GraphQLAuthQueries.GetApplicationsQuery(tenantIds);

            var result = _graphQlClientAuthService.GetQueryResult<ApplicationsResponse>(query);
            return result;
        }
    }
}
