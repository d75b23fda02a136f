/*
 * Keeps a local copy of users from an auth source in step with the data pushed in. AddOrUpdate
 * validates the model, then inserts or overwrites the user row. It then reconciles the user's
 * tenants, groups, roles with their role entities, accounts and custom field values against the
 * model, and calls SaveChanges once at the end. The read methods build shared models from stored
 * rows, leaving out soft-deleted users, roles, tenants and groups unless told otherwise. Delete
 * either stamps DeletedUtc or removes the row. One IStorage instance is passed into the static
 * helpers and most helper-service calls, so their adds and deletes go through the same storage
 * that AddOrUpdate saves.
 */
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.Models;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Base.Core.Definitions;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Core.Models.AuthSync;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Services.AuthSync;

namespace PelveTix.Base.Core.Services.AuthSync
{
    public class AuthSyncUserService : IAuthSyncUserService
    {
        /// <summary>
        /// Shared by every method here and handed to the static helpers, so adds and deletes they
        /// make are persisted by the SaveChanges calls in AddOrUpdate and Delete.
        /// </summary>
        private readonly IStorage _storage;
        private readonly AuthSyncTenantService _authSyncTenantService;
        private readonly AuthSyncGroupService _authSyncGroupService;
        private readonly AuthSyncRoleService _authSyncRoleService;
        private readonly AuthCustomFieldValueService _authCustomFieldValueService;
        private readonly IDateTimeProvider _dateTimeProvider;
        private readonly ILogger<AuthSyncUserService> _logger;

        public AuthSyncUserService(IStorage storage, AuthSyncTenantService authSyncTenantService, AuthSyncGroupService authSyncGroupService, AuthSyncRoleService authSyncRoleService, AuthCustomFieldValueService authCustomFieldValueService, IDateTimeProvider dateTimeProvider, ILogger<AuthSyncUserService> logger)
        {
            _storage = storage;
            _authSyncTenantService = authSyncTenantService;
            _authSyncGroupService = authSyncGroupService;
            _authSyncRoleService = authSyncRoleService;
            _authCustomFieldValueService = authCustomFieldValueService;
            _dateTimeProvider = dateTimeProvider;
            _logger = logger;
        }

        /// <summary>
        /// Throws CustomValidationException carrying every error key when validation fails, before
        /// any storage access. Matches an existing user by UserId, including soft-deleted ones.
        /// ModifiedUtc and DeletedUtc are always copied from the model, so a model with DeletedUtc
        /// set stores a soft-deleted user and a null DeletedUtc clears it. CreatedUtc is set from
        /// the clock only on insert.
        /// </summary>
        public UserSyncModel AddOrUpdate(AuthSharedAddUpdateUserModel model)
        {
            var errors = Validate(model);
            if (errors.Any())
            {
                throw new CustomValidationException("Add - Validation is invalid", errors);
            }

            var authUser = _storage.AuthUsers.FirstOrDefault(x => x.UserId == model.UserId);

            if (authUser == null)
            {
                // The entity returned by Add is kept in authUser, so the model built after
                // SaveChanges reflects the inserted row.
                authUser = _storage.Add(new AuthUser
                {
                    UserId = model.UserId,
                    DisplayName = model.DisplayName,
                    FirstName = model.FirstName,
                    LastName = model.LastName,
                    Email = model.Email,
                    OtherEmail = model.OtherEmail,
                    WorkPhone = model.WorkPhone,
                    MainPhone = model.MainPhone,
                    CreatedUtc = _dateTimeProvider.Now(),
                    ModifiedUtc = model.ModifiedUtc,
                    DeletedUtc = model.DeletedUtc
                });

                _logger.LogDebug("Adding new user (" + model.UserId + ")");
            }
            else
            {
                authUser.DisplayName = model.DisplayName;
                authUser.FirstName = model.FirstName;
                authUser.LastName = model.LastName;
                authUser.Email = model.Email;
                authUser.OtherEmail = model.OtherEmail;
                authUser.WorkPhone = model.WorkPhone;
                authUser.MainPhone = model.MainPhone;
                authUser.ModifiedUtc = model.ModifiedUtc;
                authUser.DeletedUtc = model.DeletedUtc;

                _logger.LogDebug("Updating existing user  (" + model.UserId + ")");
            }

            // Each helper replaces a null list on the model with an empty one, mutating the
            // caller's object, and then treats the list as the full desired set. An empty or null
            // list removes every existing link of that kind for the user.
            HandleUserTenant(model, _storage, _authSyncTenantService);
            HandleUserGroups(model, _storage, _authSyncGroupService);
            HandleUserRoles(model, _storage, _authSyncRoleService);
            HandleUserAccounts(model, _storage);
            HandleCustomFieldValues(model, _storage, _logger, _authCustomFieldValueService);

            // A single save persists the user row together with the link, role entity, account and
            // custom field changes the helpers queued through the same storage.
            _storage.SaveChanges();

            var newAuthUserModel = CreateSyncModel(authUser);

            return newAuthUserModel;
        }

        /// <summary>
        /// Reconciles the user's custom field values by CustomFieldId in three passes: delete
        /// stored values missing from the model, add model values not yet stored, and overwrite
        /// Value on values present in both. Example: stored {A, B}, model {B, C} gives A deleted, C
        /// added through the service with entity kind User, and B updated. Stored values are
        /// matched on EntityId only, not on entity kind.
        /// </summary>
        private static void HandleCustomFieldValues(AuthSharedAddUpdateUserModel model, IStorage storage,
            ILogger<AuthSyncUserService> logger, AuthCustomFieldValueService authCustomFieldValueService)
        {
            // A null CustomFieldValues is treated as empty, which deletes all of the user's
            // custom field values.
            if (model.CustomFieldValues == null)
            {
                model.CustomFieldValues = [];
            }

            // Materialized once, so all three passes compare against the state before this method
            // changed anything.
            var existingCustomFieldValues = storage.AuthCustomFieldValues.Where(x => x.EntityId == model.UserId)
                .ToList();

            logger.LogDebug(
                $"Amount of existing custom fields for this user {existingCustomFieldValues.Count}");

            var valuesToDelete = existingCustomFieldValues
                .Where(x => !model.CustomFieldValues
                        .Any(y => y.CustomFieldId == x.CustomFieldId))
                .ToList();

            logger.LogDebug(
                $"Amount of custom fields to delete for this user {valuesToDelete.Count}");

            var added = 0;
            var updated = 0;
            var deleted = 0;

            foreach (var delete in valuesToDelete)
            {
                storage.Delete(delete);
                deleted++;
            }

            // Each model entry whose CustomFieldId is not stored yields one Add call, so an id
            // listed twice in the model produces two calls.
            foreach (var save in model.CustomFieldValues.Where(x => !existingCustomFieldValues.Any(y => y.CustomFieldId == x.CustomFieldId))
                         .ToList())
            {
                authCustomFieldValueService.Add(new AuthCustomFieldValueService.CustomFieldValueSaveParams
                {
                    CustomFieldId = save.CustomFieldId,
                    EntityId = model.UserId,
                    Value = save.Value,
                    TenantId = save.TenantId,
                    CustomFieldEntity = AuthCustomFieldEntity.User
                }, storage);

                added++;
            }

            // Only Value is updated on an existing row. TenantId from the model is applied only
            // when a value is first added. If the model lists the same CustomFieldId twice, the
            // first entry wins.
            foreach (var update in existingCustomFieldValues.Where(x =>
                         model.CustomFieldValues.Any(y => y.CustomFieldId == x.CustomFieldId)).ToList())
            {
                var modelCustomField =
                    model.CustomFieldValues.FirstOrDefault(x => x.CustomFieldId == update.CustomFieldId);

                if (modelCustomField != null)
                {
                    update.Value = modelCustomField.Value;
                    updated++;
                }
                else
                {
                    logger.LogDebug(
                        $"Tried to update custom field, but it could not be found: {update.CustomFieldId}");
                }
            }

            // The counters only feed these debug logs and do not change behaviour.
            if (added > 0)
            {
                logger.LogDebug($"Added custom fields: {added}");
            }

            if (updated > 0)
            {
                logger.LogDebug($"Updated custom fields: {updated}");
            }

            if (deleted > 0)
            {
                logger.LogDebug($"Deleted custom fields: {deleted}");
            }
        }

        /// <summary>
        /// Reconciles the user's role links by RoleId. Removing a link first deletes the user's
        /// role entity rows for that role. A newly linked role is ensured through AddMinimum, gets
        /// its role entities, and then gets its link row. An already linked role keeps its link,
        /// and only its role entities are rebuilt. Example: stored {R1, R2}, model {R2, R3} gives
        /// R1 and its entities deleted, R2 entities rebuilt, and R3 ensured, filled and linked.
        /// </summary>
        private static void HandleUserRoles(AuthSharedAddUpdateUserModel model, IStorage storage,
            AuthSyncRoleService authSyncRoleService)
        {
            if (model.Roles == null)
            {
                model.Roles = [];
            }

            var addUserRoles = model.Roles.Select(x => x.RoleId).ToList();
            var authUserRoles = storage.AuthUserRoles.Where(x => x.AuthUserId == model.UserId).ToList();
            // Loaded once up front. The delete loop below picks each removed role's entity rows
            // from this list rather than querying again.
            var userRoleEntities = storage.AuthUserRoleEntities.Where(x => x.AuthUserId == model.UserId).ToList();

            // delete user roles (AND connected user role enitties)
            foreach (var deleteUserRole in authUserRoles.Where(x => !addUserRoles.Contains(x.AuthRoleId)).ToList())
            {
                // Keeps the local list equal to the links that survive. The add loop below decides
                // between insert and rebuild by looking in this list.
                authUserRoles.Remove(deleteUserRole);

                var deleteUserRoleEntities = userRoleEntities.Where(x => x.AuthRoleId == deleteUserRole.AuthRoleId)
                    .ToList();

                if (deleteUserRoleEntities.Any())
                {
                    foreach (var de in deleteUserRoleEntities)
                    {
                        storage.Delete(de);
                    }
                }

                // remove entity connection first
                storage.Delete(deleteUserRole);
            }

            // add/update user roles
            foreach (var role in model.Roles)
            {
                // A role found here is already linked, so only its role entities are resynced. A
                // role not found is treated as new.
                var existingUserRole = authUserRoles.FirstOrDefault(x => x.AuthRoleId == role.RoleId);

                if (existingUserRole == null)
                {
                    authSyncRoleService.AddMinimum(new RoleMinimumSaveParams
                    {
                        RoleId = role.RoleId,
                        Name = role.Name,
                        IsEntityRole = role.IsEntityRole
                    }, storage);

                    AddUserRoleEntities(role, model.UserId, storage);

                    storage.Add(new AuthUserRole
                    {
                        AuthRoleId = role.RoleId,
                        AuthUserId = model.UserId
                    });
                }
                else
                {
                    AddUserRoleEntities(role, model.UserId, storage);
                }
            }
        }

        /// <summary>
        /// Deletes every stored role entity row for this user and role, then adds one row per entry
        /// in role.RoleEntities. A null or empty list leaves the user with none for that role. Rows
        /// are queried from storage here rather than taken from the list preloaded by
        /// HandleUserRoles.
        /// </summary>
        private static void AddUserRoleEntities(AuthSharedRoleModel role, string userId, IStorage storage)
        {
            foreach (var authUserRoleEntity in storage.AuthUserRoleEntities
                         .Where(x => x.AuthRoleId == role.RoleId && x.AuthUserId == userId).ToList())
            {
                storage.Delete(authUserRoleEntity);
            }

            if (role.RoleEntities == null)
            {
                // Mutates the caller's role model so the loop below can run on an empty list.
                role.RoleEntities = [];
            }

            // this basically does a inherent resync
            foreach (var ure in role.RoleEntities)
            {
                storage.Add(new AuthUserRoleEntity
                {
                    EntityId = ure.EntityId,
                    Name = ure.Name,
                    AuthUserId = userId,
                    AuthRoleId = role.RoleId
                });
            }
        }

        /// <summary>
        /// Reconciles user-group links by GroupId. Links not in the model are deleted. A group
        /// without a link is ensured through AddMinimum with the shared storage and then linked.
        /// Groups that are already linked are left unchanged, so a changed name or ModifiedUtc in
        /// the model is not written here.
        /// </summary>
        private static void HandleUserGroups(AuthSharedAddUpdateUserModel model, IStorage storage,
            AuthSyncGroupService authSyncGroupService)
        {
            if (model.Groups == null)
            {
                model.Groups = [];
            }

            var addUserGroups = model.Groups.Select(x => x.GroupId).ToList();
            var authUserGroups = storage.AuthUserGroups.Where(x => x.AuthUserId == model.UserId).ToList();

            // delete user groups
            foreach (var delete in authUserGroups.Where(x => !addUserGroups.Contains(x.AuthGroupId)).ToList())
            {
                // Keeps the local list equal to the surviving links, which the add loop below
                // checks against.
                authUserGroups.Remove(delete);
                storage.Delete(delete);
            }

            // add user groups
            foreach (var group in model.Groups)
            {
                // The check uses only the links loaded before this loop. Links added inside the
                // loop are not in the list, so a GroupId repeated in the model reaches the add
                // branch each time.
                var userGroup = authUserGroups.Any(x => x.AuthGroupId == group.GroupId);

                if (!userGroup)
                {
                    authSyncGroupService.AddMinimum(new GroupMinimumSaveParams
                    {
                        GroupId = group.GroupId,
                        TenantId = group.TenantId,
                        Name = group.Name,
                        ModifiedUtc = group.ModifiedUtc
                    }, storage);

                    storage.Add(new AuthUserGroup
                    {
                        AuthGroupId = group.GroupId,
                        AuthUserId = model.UserId
                    });
                }
            }
        }

        /// <summary>
        /// Follows the same delete-then-add reconciliation as groups, keyed by TenantId. Unlike the
        /// group and role calls, AddMinimum is called here without the storage argument. Tenants
        /// that are already linked are not updated.
        /// </summary>
        private static void HandleUserTenant(AuthSharedAddUpdateUserModel model, IStorage storage,
            AuthSyncTenantService authSyncTenantService)
        {
            if (model.Tenants == null)
            {
                model.Tenants = [];
            }

            var addUserTenants = model.Tenants.Select(x => x.TenantId).ToList();
            var authUserTenants = storage.AuthUserTenants.Where(x => x.AuthUserId == model.UserId).ToList();

            // delete user tenants
            foreach (var delete in authUserTenants.Where(x => !addUserTenants.Contains(x.AuthTenantId)).ToList())
            {
                authUserTenants.Remove(delete);
                storage.Delete(delete);
            }

            // add user tenants
            foreach (var tenant in model.Tenants)
            {
                var userTenant = authUserTenants.Any(x => x.AuthTenantId == tenant.TenantId);

                if (!userTenant)
                {
                    authSyncTenantService.AddMinimum(new TenantMinimumSaveParams
                    {
                        TenantId = tenant.TenantId,
                        Name = tenant.Name,
                        ModifiedUtc = tenant.ModifiedUtc
                    });

                    storage.Add(new AuthUserTenant
                    {
                        AuthTenantId = tenant.TenantId,
                        AuthUserId = model.UserId
                    });
                }
            }
        }

        /// <summary>
        /// Reconciles account rows by comparing model AccountId with stored UserAccountId. The rows
        /// are written directly, with no helper service. Existing accounts keep their stored
        /// UserName and AccountType, and only missing ones are added.
        /// </summary>
        private static void HandleUserAccounts(AuthSharedAddUpdateUserModel model, IStorage storage)
        {
            if (model.Accounts == null)
            {
                model.Accounts = [];
            }

            var addUserAccountIds = model.Accounts.Select(x => x.AccountId).ToList();
            var authUserAccounts = storage.AuthUserAccounts.Where(x => x.AuthUserId == model.UserId).ToList();

            // delete user accounts
            foreach (var delete in authUserAccounts.Where(x => !addUserAccountIds.Contains(x.UserAccountId)).ToList())
            {
                authUserAccounts.Remove(delete);
                storage.Delete(delete);
            }

            // add user accounts
            foreach (var account in model.Accounts)
            {
                var accountExist = authUserAccounts.Any(x => x.UserAccountId == account.AccountId);

                if (!accountExist)
                {
                    storage.Add(new AuthUserAccount
                    {
                        UserAccountId = account.AccountId,
                        UserName = account.UserName,
                        AccountType = account.AccountType,
                        AuthUserId = model.UserId,
                        CreatedUtc = model.ModifiedUtc, // we dont have any dates from the api here
                        ModifiedUtc = model.ModifiedUtc
                    });
                }
            }
        }

        /// <summary>
        /// Collects every failing check instead of stopping at the first. Example: an empty UserId
        /// and a null FirstName yield two keys. A null model returns at once with only the null
        /// key, so no property is read. LastName, Email and phones are not checked.
        /// </summary>
        private List<string> Validate(AuthSharedAddUpdateUserModel authUserModel)
        {
            var errors = new List<string>();

            if (authUserModel == null)
            {
                errors.Add(ErrorKeys.AuthUserObjectNull);
                return errors;
            }

            if (string.IsNullOrEmpty(authUserModel.UserId))
            {
                errors.Add(ErrorKeys.AuthUserIdRequired);
            }

            if (string.IsNullOrEmpty(authUserModel.DisplayName))
            {
                errors.Add(ErrorKeys.AuthUserDisplayNameRequired);
            }

            if (string.IsNullOrEmpty(authUserModel.FirstName))
            {
                errors.Add(ErrorKeys.AuthUserFirstNameRequired);
            }

            return errors;
        }

        /// <summary>
        /// Returns null when no user has this id. It also returns null when the user is
        /// soft-deleted and onlyActiveItemsFlag is true, through the check in GetByAuthUser.
        /// </summary>
        public AuthSharedUserSyncModel Get(string userId, bool onlyActiveItemsFlag = true)
        {
            var authUser = _storage.AuthUsers.FirstOrDefault(x => x.UserId == userId);

            if (authUser != null)
            {
                // Loads all groups, tenants and roles once, so the per-link filtering in
                // GetByAuthUser runs in memory.
                var allAuthItems = GetAllAuthBaseItems();
                var result = GetByAuthUser(authUser, allAuthItems, onlyActiveItemsFlag);
                return result;
            }

            return null;
        }

        /// <summary>
        /// With onlyActiveItemsFlag true, soft-deleted users are filtered out in the query, so
        /// GetByAuthUser never returns null for them. With false, every user is returned,
        /// soft-deleted ones included. The base tables are loaded once and shared across all users.
        /// </summary>
        public IEnumerable<AuthSharedUserSyncModel> GetAll(bool onlyActiveItemsFlag = true)
        {
            List<AuthSharedUserSyncModel> result = [];

            var allAuthItems = GetAllAuthBaseItems();
            var authUsers = _storage.AuthUsers;

            if (onlyActiveItemsFlag)
            {
                authUsers = authUsers.Where(x => x.DeletedUtc == null);
            }

            foreach (var authUser in authUsers.ToList())
            {
                result.Add(GetByAuthUser(authUser, allAuthItems, onlyActiveItemsFlag));
            }

            return result;
        }

        /// <summary>
        /// Returns false and changes nothing when no user matches. A soft delete only stamps
        /// DeletedUtc from the clock and leaves ModifiedUtc and all link rows as they are, so
        /// GetLatestUserModifiedUtc does not move. A hard delete removes the user row through
        /// storage. Both paths save immediately.
        /// </summary>
        public bool Delete(string userId, bool softDelete = true)
        {
            var authUser = _storage.AuthUsers.FirstOrDefault(x => x.UserId == userId);

            if (authUser != null)
            {
                if (softDelete)
                {
                    authUser.DeletedUtc = _dateTimeProvider.Now();
                }
                else
                {
                    _storage.Delete(authUser);
                }

                _storage.SaveChanges();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the newest ModifiedUtc over all users, soft-deleted ones included. An empty
        /// table gives DateTime.MinValue, which is earlier than any stored timestamp.
        /// </summary>
        public DateTime GetLatestUserModifiedUtc()
        {
            var authUserDB = _storage.AuthUsers.OrderByDescending(x => x.ModifiedUtc).FirstOrDefault();

            if (authUserDB != null)
            {
                return authUserDB.ModifiedUtc;
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Same as the user version, over tenants, with DateTime.MinValue when there are none.
        /// </summary>
        public DateTime GetLatestTenantModifiedUtc()
        {
            var authTenantDB = _storage.AuthTenants.OrderByDescending(x => x.ModifiedUtc).FirstOrDefault();

            if (authTenantDB != null)
            {
                return authTenantDB.ModifiedUtc;
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Same as the user version, over groups, with DateTime.MinValue when there are none.
        /// </summary>
        public DateTime GetLatestGroupModifiedUtc()
        {
            var authGroupDB = _storage.AuthGroups.OrderByDescending(x => x.ModifiedUtc).FirstOrDefault();

            if (authGroupDB != null)
            {
                return authGroupDB.ModifiedUtc;
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Returns the CustomFieldId of every configured sync custom field, unfiltered.
        /// </summary>
        public List<string> GetUserCustomFieldsToSync()
        {
            return _storage.AuthSyncCustomFields.Select(x => x.CustomFieldId).ToList();
        }

        #region Private methods

        /// <summary>
        /// Returns null for a soft-deleted user when onlyActiveItemsFlag is true. Otherwise it maps
        /// the user and fills Roles, Tenants and Groups. A null navigation collection is loaded
        /// from storage by user id and assigned to the entity, so the block after it always runs.
        /// Each link is projected through its navigation property and then kept only if its id is
        /// in allAuthItems and, when the flag is set, that item has no DeletedUtc. Links whose
        /// target is absent from allAuthItems are dropped.
        /// </summary>
        private AuthSharedUserSyncModel GetByAuthUser(AuthUser authUser, AllAuthBaseItems allAuthItems,
            bool onlyActiveItemsFlag = true)
        {
            if (onlyActiveItemsFlag)
            {
                if (authUser.DeletedUtc.HasValue)
                {
                    return null;
                }
            }

            AuthSharedUserSyncModel authSharedUserModel = new()
            {
                UserId = authUser.UserId,
                DisplayName = authUser.DisplayName,
                FirstName = authUser.FirstName,
                LastName = authUser.LastName,
                Email = authUser.Email,
                OtherEmail = authUser.OtherEmail,
                MainPhone = authUser.MainPhone,
                WorkPhone = authUser.WorkPhone,
                DeletedUtc = authUser.DeletedUtc,
                CreatedUtc = authUser.CreatedUtc,
                ModifiedUtc = authUser.ModifiedUtc
            };

            if (authUser.AuthUserRoles == null)
            {
                authUser.AuthUserRoles = _storage.AuthUserRoles.Where(x => x.AuthUserId == authUser.UserId).ToList();
            }

            if (authUser.AuthUserRoles != null)
            {
                // do not add deleted roles
                List<AuthSharedUserRoleModel> userRoles = [];
                // Reads x.AuthRole for each link, so the role navigation must be populated.
                // Example: links to R1 (active) and R2 (DeletedUtc set) give Roles [R1] with the
                // flag true and [R1, R2] with it false.
                var roles = authUser.AuthUserRoles.Select(x => new AuthSharedUserRoleModel
                {
                    RoleId = x.AuthRole.RoleId,
                    RoleName = x.AuthRole.Name
                }).ToList();

                foreach (var userRole in roles)
                {
                    var item = allAuthItems.AuthRoles.FirstOrDefault(x => x.RoleId == userRole.RoleId);

                    if (item != null)
                    {
                        if (onlyActiveItemsFlag)
                        {
                            if (item.DeletedUtc == null)
                            {
                                userRoles.Add(userRole);
                            }
                        }
                        else
                        {
                            userRoles.Add(userRole);
                        }
                    }
                }

                authSharedUserModel.Roles = userRoles;
            }

            if (authUser.AuthUserTenants == null)
            {
                authUser.AuthUserTenants =
                    _storage.AuthUserTenants.Where(x => x.AuthUserId == authUser.UserId).ToList();
            }

            if (authUser.AuthUserTenants != null)
            {
                // do not add deleted tenants
                List<AuthSharedTenantModel> userTenants = [];
                // The tenant's dates are copied from the linked tenant row, not from the link.
                var tenants = authUser.AuthUserTenants.Select(x => new AuthSharedTenantModel
                {
                    TenantId = x.AuthTenant.TenantId,
                    Name = x.AuthTenant.Name,
                    CreatedUtc = x.AuthTenant.CreatedUtc,
                    ModifiedUtc = x.AuthTenant.ModifiedUtc
                }).ToList();

                foreach (var userTenant in tenants)
                {
                    var item = allAuthItems.AuthTenants.FirstOrDefault(x => x.TenantId == userTenant.TenantId);

                    if (item != null)
                    {
                        if (onlyActiveItemsFlag)
                        {
                            if (item.DeletedUtc == null)
                            {
                                userTenants.Add(userTenant);
                            }
                        }
                        else
                        {
                            userTenants.Add(userTenant);
                        }
                    }
                }

                authSharedUserModel.Tenants = userTenants;
            }

            if (authUser.AuthUserGroups == null)
            {
                authUser.AuthUserGroups = _storage.AuthUserGroups.Where(x => x.AuthUserId == authUser.UserId).ToList();
            }

            if (authUser.AuthUserGroups != null)
            {
                // do not add deleted groups
                List<AuthSharedGroupModel> userGroups = [];
                // GroupId, TenantId and dates come from the linked group row.
                var groups = authUser.AuthUserGroups.Select(x => new AuthSharedGroupModel
                {
                    TenantId = x.AuthGroup.TenantId,
                    GroupId = x.AuthGroup.GroupId,
                    Name = x.AuthGroup.Name,
                    CreatedUtc = x.AuthGroup.CreatedUtc,
                    ModifiedUtc = x.AuthGroup.ModifiedUtc,
                }).ToList();

                foreach (var userGroup in groups)
                {
                    var item = allAuthItems.AuthGroups.FirstOrDefault(x => x.GroupId == userGroup.GroupId);

                    if (item != null)
                    {
                        if (onlyActiveItemsFlag)
                        {
                            if (item.DeletedUtc == null)
                            {
                                userGroups.Add(userGroup);
                            }
                        }
                        else
                        {
                            userGroups.Add(userGroup);
                        }
                    }
                }

                authSharedUserModel.Groups = userGroups;
            }

            return authSharedUserModel;
        }

        /// <summary>
        /// Materializes the full group, tenant and role tables, soft-deleted rows included, so
        /// GetByAuthUser can apply the DeletedUtc filter per item.
        /// </summary>
        private AllAuthBaseItems GetAllAuthBaseItems()
        {
            AllAuthBaseItems allAuthItems = new()
            {
                AuthGroups = _storage.AuthGroups.ToList(),
                AuthTenants = _storage.AuthTenants.ToList(),
                AuthRoles = _storage.AuthRoles.ToList()
            };

            return allAuthItems;
        }

        /// <summary>
        /// Plain field copy of the stored user. After an insert, CreatedUtc is the clock time set
        /// in AddOrUpdate, while ModifiedUtc and DeletedUtc are the values that came in with the
        /// model.
        /// </summary>
        private static UserSyncModel CreateSyncModel(AuthUser userDb)
        {
            return new UserSyncModel
            {
                UserId = userDb.UserId,
                DisplayName = userDb.DisplayName,
                FirstName = userDb.FirstName,
                LastName = userDb.LastName,
                Email = userDb.Email,
                OtherEmail = userDb.OtherEmail,
                WorkPhone = userDb.WorkPhone,
                MainPhone = userDb.MainPhone,
                CreatedUtc = userDb.CreatedUtc,
                ModifiedUtc = userDb.ModifiedUtc,
                DeletedUtc = userDb.DeletedUtc
            };
        }

        #endregion
    }
}
