/*
 * Builds the admin screens for the auth sync data and lets an admin run or clear that sync.
 * GetAuthSyncViewModel reads tenants, applications, roles, groups, custom field values and users
 * from IStorage and nests them into one tree. GetSyncTablesViewModel counts the rows in those
 * tables. DeleteSyncTables and DeletePersonTable send raw SQL deletes through the DbContext behind
 * the storage. RunSyncJob passes the allowed tenant ids to IAuthSyncService, and
 * GetAuthSyncActiveUsersViewModel maps users taken from IAuthSyncUserService rather than from
 * storage.
 */
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Models;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using Microsoft.EntityFrameworkCore;
using PelveTix.Base.Server.Code.Syncing.Auth;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Services.AuthSync;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices
{
    /// <summary>
    /// Reads and writes through the injected services only and keeps no state between calls apart
    /// from those references.
    /// </summary>
    public class AuthSyncWebAppService
    {
        /// <summary>
        /// The delete methods cast this object to DbContext, so the storage passed in must be a
        /// DbContext or those calls throw InvalidCastException.
        /// </summary>
        private readonly IStorage _storage;
        private readonly IAuthSyncService _authSyncService;
        private IAllowedTenantService _allowedTenantService;
        private IAuthSyncUserService _authSyncUserService;
        public AuthSyncWebAppService(IStorage storage, 
            IAuthSyncService authSyncService,
            IAllowedTenantService allowedTenantService,
            IAuthSyncUserService authSyncUserService)
        {
            _storage = storage;
            _authSyncService = authSyncService;
            _allowedTenantService = allowedTenantService;
            _authSyncUserService = authSyncUserService;
        }
        /// <summary>
        /// Runs one query for tenants and one for users, then per tenant one query for applications
        /// plus one per application for roles, then one each for groups and custom field values.
        /// Each user adds three queries plus one per role. For example, 2 tenants with 3
        /// applications each and no users take 2 + 2 × (1 + 3 + 2) = 14 queries.
        /// </summary>
        public AuthSyncViewModel GetAuthSyncViewModel()
        {

            // The allowed tenants come from the same GetAll(true) call that GetAllowedTenantIds
            // uses, so the page lists the same set that RunSyncJob syncs.
            var allowedTenantModel = _allowedTenantService.GetAll(true);

            var allowedTenants = allowedTenantModel.Select(x => new AuthSyncAllowedTenantModel
            {
                TenantId = x.TenantId,
                Description = x.Description
            }).ToList();

            var allowedCustomFields = _storage.AuthSyncCustomFields
                .Select(x => new AuthSyncCustomFieldModel
                {
                    CustomFieldId = x.CustomFieldId,
                    Description = x.Description
                }).ToList();

            // Every tenant row in storage is loaded, with no filter on the allowed list or on
            // DeletedUtc. Deleted tenants therefore still appear, and the view shows the dates.
            var syncTenants = _storage.AuthTenants
                .Select(x => new AuthSyncTenantModel
                {
                    TenantId = x.TenantId,
                    Name = x.Name,
                    ModifiedUtc = x.ModifiedUtc,
                    DeletedUtc = x.DeletedUtc
                }).ToList();

            foreach (var tenant in syncTenants)
            {
                var tenantApplications = _storage.AuthApplications
                    .Where(x => x.TenantId == tenant.TenantId)
                    .Select(x => new AuthSyncApplicationModel
                    {
                        TenantId = x.TenantId,
                        ApplicationId = x.ApplicationId,
                        ModifiedUtc = x.ModifiedUtc,
                        Name = x.Name,
                        SystemUrl = x.SystemUrl
                    }).ToList();

                tenant.Applications = tenantApplications;

                foreach (var application in tenantApplications)
                {
                    // Roles are matched only by ApplicationId, so a role appears under whichever
                    // tenant owns its application.
                    application.Roles = _storage.AuthRoles
                        .Where(x => x.ApplicationId == application.ApplicationId)
                        .Select(x => new AuthSyncRoleModel
                        {
                            ApplicationId = x.ApplicationId,
                            ModifiedUtc = x.ModifiedUtc,
                            Name = x.Name,
                            IsEntityRole = x.IsEntityRole,
                            RoleId = x.RoleId,
                        }).ToList();
                }

                tenant.Groups = _storage.AuthGroups
                    .Where(x => x.TenantId == tenant.TenantId)
                    .Select(x => new AuthSyncGroupModel
                    {
                        TenantId = x.TenantId,
                        ModifiedUtc = x.ModifiedUtc,
                        Name = x.Name,
                        GroupId = x.GroupId
                    }).ToList();

                tenant.CustomFieldValues = _storage.AuthCustomFieldValues
                    .Where(x => x.TenantId == tenant.TenantId)
                    .Select(x => new AuthCustomFieldValueModel
                    {
                        TenantId = x.TenantId,
                        CustomFieldId = x.CustomFieldId,
                        CustomFieldEntity = x.CustomFieldEntity,
                        EntityId = x.EntityId,
                        Value = x.Value
                    }).ToList();
            }

            // Users are loaded as one flat list, independent of the tenant tree. Tenant membership
            // is attached per user from AuthUserTenants.
            var syncUsers = _storage.AuthUsers
                .Select(x => new AuthSyncUserModel
                {
                    ModifiedUtc = x.ModifiedUtc,
                    DeletedUtc = x.DeletedUtc,
                    DisplayName = x.DisplayName,
                    FirstName = x.FirstName,
                    LastName = x.LastName,
                    UserId = x.UserId
                }).ToList();

            foreach (var user in syncUsers)
            {
                var userTenants = _storage.AuthUserTenants
                    .Where(x => x.AuthUserId == user.UserId)
                    .Select(x => new AuthSyncUserTenantModel
                    {
                        TenantId = x.AuthTenantId,
                        UserId = x.AuthUserId
                    }).ToList();

                user.Tenants = userTenants;

                var userGroups = _storage.AuthUserGroups
                    .Where(x => x.AuthUserId == user.UserId)
                    .Select(x => new AuthSyncUserGroupModel
                    {
                        GroupId = x.AuthGroupId,
                        UserId = x.AuthUserId
                    }).ToList();

                user.Groups = userGroups;

                var userRoles = _storage.AuthUserRoles
                    .Where(x => x.AuthUserId == user.UserId)
                    .Select(x => new AuthSyncUserRoleModel
                    {
                        RoleId = x.AuthRoleId,
                        UserId = x.AuthUserId,
                    }).ToList();

                user.Roles = userRoles;

                foreach (var userRole in userRoles)
                {
                    // The filter uses both role and user, so two users holding the same role each
                    // get only their own entity rows.
                    userRole.Entities = _storage.AuthUserRoleEntities
                                 .Where(x => x.AuthRoleId == userRole.RoleId && x.AuthUserId == userRole.UserId)
                                 .Select(x => new AuthSyncUserRoleEntityModel
                                 {
                                     Name = x.Name,
                                     EntityId = x.EntityId
                                 }).ToList();
                }
            }

            return new AuthSyncViewModel
            {
                Tenants = syncTenants,
                AllowedCustomFields = allowedCustomFields,
                AllowedTenants = allowedTenants,
                Users = syncUsers
            };
        }

        /// <summary>
        /// Only the person count is limited by tenantId and the "AuthSync" source type. Every other
        /// count covers its whole table across all tenants.
        /// </summary>
        public SyncTablesViewModel GetSyncTablesViewModel(string tenantId)
        {
            var sourceType = "AuthSync";
            var syncTablesViewModel = new SyncTablesViewModel
            {
                NumOfAuthUserRoleEntities = _storage.AuthUserRoleEntities.Count(),
                NumOfAuthUserRoles = _storage.AuthUserRoles.Count(),
                NumOfAuthUserGroups = _storage.AuthUserGroups.Count(),
                NumOfAuthUserTenants = _storage.AuthUserTenants.Count(),
                NumOfAuthUsers = _storage.AuthUsers.Count(),
                NumOfAuthRoles = _storage.AuthRoles.Count(),
                NumOfAuthGroups = _storage.AuthGroups.Count(),
                NumOfAuthCustomFieldValues = _storage.AuthCustomFieldValues.Count(),
                NumOfAuthTenants = _storage.AuthTenants.Count(),
                NumOfAuthApplications = _storage.AuthApplications.Count(),
                NumOfAuthUserAccounts = _storage.AuthUserAccounts.Count(),
                NumOfPersons = _storage.BasePersons.Where(x => x.TenantId == tenantId && x.SourceType == sourceType).Count()
            };
            return syncTablesViewModel;
        }

        public void DeleteSyncTables()
        {
            // Each ExecuteSql call runs at once as its own command, and this method opens no
            // transaction. If one statement fails, the tables before it are already empty and the
            // rest are untouched.
            var database = ((DbContext)_storage).Database;
            // The link tables (user accounts, role entities, user roles, groups and tenants) are
            // cleared before the users, roles and groups they refer to.
            database.ExecuteSql($"DELETE FROM [Base.Sync].AuthUserAccounts");
            database.ExecuteSql($"DELETE FROM [Base.Sync].AuthUserRoleEntities");
            database.ExecuteSql($"DELETE FROM [Base.Sync].AuthUserRoles");
            database.ExecuteSql($"DELETE FROM [Base.Sync].AuthUserGroups");
            database.ExecuteSql($"DELETE FROM [Base.Sync].AuthUserTenants");
            database.ExecuteSql($"DELETE FROM [Base.Sync].AuthUsers");
            database.ExecuteSql($"DELETE FROM [Base.Sync].AuthRoles");
            database.ExecuteSql($"DELETE FROM [Base.Sync].AuthGroups");
            database.ExecuteSql($"DELETE FROM [Base.Sync].AuthCustomFieldValues");
            database.ExecuteSql($"DELETE FROM [Base.Sync].AuthTenants");
            database.ExecuteSql($"DELETE FROM [Base.Sync].AuthApplications");
        }

        public void DeletePersonTable()
        {
            var database = ((DbContext)_storage).Database;
            var sourceType = "AuthSync";
            // ExecuteSql treats the interpolated value as a SQL parameter, so sourceType is sent
            // as a parameter rather than pasted into the text. Unlike the count in
            // GetSyncTablesViewModel, this delete is not limited to one tenant.
            database.ExecuteSql($"DELETE FROM [Base].BasePersons WHERE SourceType = {sourceType}");
        }

        /// <summary>
        /// The allowed tenant ids are read once and the same list goes to every step. The steps run
        /// in a fixed order: tenants, applications, groups, users, and then the copy into base
        /// persons.
        /// </summary>
        public void RunSyncJob()
        {
            var tenantIds = GetAllowedTenantIds();
            _authSyncService.SyncTenants(tenantIds);
            _authSyncService.SyncApplications(tenantIds);
            _authSyncService.SyncGroups(tenantIds);
            _authSyncService.SyncUsers(tenantIds);
            _authSyncService.SyncToBasePersons(tenantIds);
        }
        /// <summary>
        /// Returns only the TenantId of each entry from GetAll(true). If no tenants are allowed,
        /// the list is empty and that empty list is what each sync step receives.
        /// </summary>
        private List<string> GetAllowedTenantIds()
        {
            var allowedTenants = _allowedTenantService.GetAll(true);
            var result = allowedTenants.Select(x => x.TenantId).ToList();
            return result;
        }

        /// <summary>
        /// Unlike GetAuthSyncViewModel, this builds user models from IAuthSyncUserService rather
        /// than from the sync tables. By default it asks for active items only and leaves the email
        /// out.
        /// </summary>
        public AuthSyncUsersViewModel GetAuthSyncActiveUsersViewModel(bool onlyActiveItemsFlag=true, bool showEmail=false)
        {
            var viewModel = new AuthSyncUsersViewModel();

            // onlyActiveItemsFlag is passed to the service unchanged, and any filtering by it
            // happens inside the service.
            IEnumerable<PelveTix.Shared.Core.Models.Auth.AuthSharedUserSyncModel> authUsersSync = _authSyncUserService.GetAll(onlyActiveItemsFlag);

            foreach (var syncUser in authUsersSync)
            {
                var userModel = new AuthSyncUserModel();

                userModel.UserId = syncUser.UserId;
                userModel.FirstName = syncUser.FirstName;
                userModel.LastName = syncUser.LastName;
                userModel.DisplayName = syncUser.DisplayName;
                // The email is shown only when asked for.
                userModel.Email = showEmail ? syncUser.Email : null;

                userModel.DeletedUtc = syncUser.DeletedUtc;
                userModel.ModifiedUtc = syncUser.ModifiedUtc;

                // Each role, group and tenant link takes its UserId from the parent syncUser
                // rather than from the child item, so every link in a user model points at that
                // user.
                userModel.Roles = syncUser.Roles.Select(x => new AuthSyncUserRoleModel()
                {
                    RoleId = x.RoleId,
                    UserId = syncUser.UserId
                }).ToList();

                userModel.Groups = syncUser.Groups.Select(x => new AuthSyncUserGroupModel()
                {
                    GroupId = x.GroupId,
                    UserId = syncUser.UserId
                }).ToList();

                userModel.Tenants = syncUser.Tenants.Select(x => new AuthSyncUserTenantModel()
                {
                    TenantId = x.TenantId,
                    UserId = syncUser.UserId
                }).ToList();

                // One model is added per user returned by the service, in the order the service
                // returns them.
                viewModel.Users.Add(userModel);
            }

            return viewModel;
        }
    }
}
