/*
 * Syncs a user from an incoming model into storage, together with the user's tenant, group and
 * role memberships, role entity links and custom field values. AddOrUpdate validates the model,
 * then inserts or updates the AuthUser row keyed by UserId. It next runs the tenant, group, role
 * and custom field handlers in that order and calls SaveChanges once at the end. Each handler
 * compares the ids in the model with the rows stored for the user: it deletes rows the model no
 * longer lists and adds the new ones, creating minimal tenant, group and role records through the
 * sibling services, which receive the same storage instance. Read helpers return the newest
 * ModifiedUtc of users, tenants or groups, falling back to DateTime.MinValue, and list the allowed
 * tenant ids and the custom field ids to sync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Models.Auth;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models.Auth;

namespace PelveTix.Base.Core.Services.AuthSync
{
    public class AuthUserService
    {
        /// <summary>
        /// Passed as an argument to the sibling services' Add and AddMinimum calls, so their rows
        /// are staged in the same storage as this class's own adds and deletes.
        /// </summary>
        private readonly IStorage _storage;
        private readonly AuthTenantService _authTenantService;
        private readonly AuthGroupService _authGroupService;
        private readonly AuthRoleService _authRoleService;
        private readonly AuthCustomFieldValueService _authCustomFieldValueService;
        private readonly IDateTimeProvider _dateTimeProvider;
        private readonly ILogger<AuthUserService> _logger;

        public AuthUserService(IStorage storage, AuthTenantService authTenantService, AuthGroupService authGroupService,
            AuthRoleService authRoleService, AuthCustomFieldValueService authCustomFieldValueService, IDateTimeProvider dateTimeProvider, ILogger<AuthUserService> logger)
        {
            _storage = storage;
            _authTenantService = authTenantService;
            _authGroupService = authGroupService;
            _authRoleService = authRoleService;
            _authCustomFieldValueService = authCustomFieldValueService;
            _dateTimeProvider = dateTimeProvider;
            _logger = logger;
        }

        /// <summary>
        /// Adds a new <see cref="AuthUser"/> row to storage if it doesn't already exist, if one exists it updates it.
        /// Based on it's Id
        /// </summary>
        /// <param name="model"></param>
        public void AddOrUpdate(AddUpdateAuthUserModel model)
        {
            // All failures are collected before throwing. For example, a model with an empty
            // UserId and an empty FirstName produces two error keys in one
            // CustomValidationException.
            var errors = Validate(model);
            if (errors.Any())
            {
                throw new CustomValidationException($"Add - Validation is invalid", errors);
            }

            // UserId is the match key. When a row already has this UserId it is updated in place;
            // otherwise a new row is created.
            var existing = _storage.AuthUsers.FirstOrDefault(x => x.UserId == model.UserId);

            if (existing == null)
            {
                var user = new AuthUser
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
                    DeletedUtc = model.DeletedUtc,
                };

                _storage.Add(user);
                _logger.LogDebug("Adding new user (" + model.UserId + ")");
            }
            else
            {
                // Every field except UserId and CreatedUtc is overwritten from the model,
                // including with null values, so the model must carry the full current state of
                // the user.
                existing.DisplayName = model.DisplayName;
                existing.FirstName = model.FirstName;
                existing.LastName = model.LastName;
                existing.Email = model.Email;
                existing.OtherEmail = model.OtherEmail;
                existing.WorkPhone = model.WorkPhone;
                existing.MainPhone = model.MainPhone;
                existing.ModifiedUtc = model.ModifiedUtc;
                existing.DeletedUtc = model.DeletedUtc;

                _logger.LogDebug("Updating existing user  (" + model.UserId + ")");
            }

            // These handlers only stage changes; nothing is persisted until SaveChanges below
            // runs.
            HandleUserTenant(model);
            HandleUserGroups(model);
            HandleUserRoles(model);
            HandleCustomFieldValues(model);

            _storage.SaveChanges();
        }

        private void HandleCustomFieldValues(AddUpdateAuthUserModel model)
        {
            // Values are matched only by EntityId equal to the user id and then by CustomFieldId.
            var existingCustomFieldValues = _storage.AuthCustomFieldValues.Where(x => x.EntityId == model.UserId).ToList();
            _logger.LogDebug($"Amount of existing custom fields for this user {existingCustomFieldValues.Count}");

            // The model is treated as the complete set. For example, with stored fields {A, B} and
            // model fields {B, C}, A is deleted, C is added and B is updated. An empty model list
            // deletes every stored value for the user.
            var toDelete = existingCustomFieldValues.Where(x => !model.CustomFieldValues.Any(y => y.CustomFieldId == x.CustomFieldId))
                .ToList();
            _logger.LogDebug($"Amount of custom fields to delete for this user {toDelete.Count}");


            int addCount = 0;
            int updateCount = 0;
            int deleteCount = 0;

            foreach (var delete in toDelete)
            {
                _storage.Delete(delete);
                deleteCount++;
            }

            // New values are written through the custom field value service with the entity type
            // fixed to User and the model's TenantId.
            foreach (var add in model.CustomFieldValues.Where(x => !existingCustomFieldValues.Any(y => y.CustomFieldId == x.CustomFieldId))
                         .ToList())
            {
                _authCustomFieldValueService.Add(new AuthCustomFieldValueService.CustomFieldValueSaveParams
                {
                    CustomFieldId = add.CustomFieldId,
                    EntityId = model.UserId,
                    Value = add.Value,
                    TenantId = add.TenantId,
                    //Sync fields only currently support users.
                    CustomFieldEntity = AuthCustomFieldEntity.User
                }, _storage);
                addCount++;
            }

            // For a kept field only Value is copied over; the stored TenantId is left unchanged.
            // If the model lists the same CustomFieldId twice, FirstOrDefault takes the first
            // entry.
            foreach (var update in existingCustomFieldValues.Where(x => model.CustomFieldValues.Any(
                         y => y.CustomFieldId == x.CustomFieldId)).ToList())
            {
                var customFieldModel = model.CustomFieldValues.FirstOrDefault(x => x.CustomFieldId == update.CustomFieldId);

                if (customFieldModel != null)
                {
                    update.Value = customFieldModel.Value;
                    updateCount++;
                }
                else
                {
                    _logger.LogDebug($"Tried to update custom field, but it could not be found: {update.CustomFieldId}");
                }
            }

            if (addCount > 0)
            {
                _logger.LogDebug($"Added custom fields: {addCount}");
            }
            if (updateCount > 0)
            {
                _logger.LogDebug($"Updated custom fields: {updateCount}");
            }
            if (deleteCount > 0)
            {
                _logger.LogDebug($"Deleted custom fields: {deleteCount}");
            }
        }

        private void HandleUserRoles(AddUpdateAuthUserModel model)
        {
            // The role ids in the model are the desired final set of roles for the user.
            var addUserRoles = model.Roles.Select(x => x.RoleId).ToList();
            var existingUserRoles = _storage.AuthUserRoles.Where(x => x.AuthUserId == model.UserId).ToList();
            // The user's role entity links are loaded once so each removed role can find its links
            // without another query.
            var existingUserEntityRoles = _storage.AuthUserRoleEntities.Where(x => x.AuthUserId == model.UserId).ToList();
            // A removed role has its entity links deleted before the user-role link itself.
            foreach (var deleteUserRole in existingUserRoles.Where(x => !addUserRoles.Contains(x.AuthRoleId)).ToList())
            {
                // Removing the role from the list leaves only the kept roles, which the loop below
                // checks to decide between adding a role and refreshing it.
                existingUserRoles.Remove(deleteUserRole);
                var userRoleEntities = existingUserEntityRoles.Where(x => x.AuthRoleId == deleteUserRole.AuthRoleId).ToList();
                if (userRoleEntities.Any())
                {
                    foreach (var entity in userRoleEntities)
                    {
                        _storage.Delete(entity);
                    }
                }

                _storage.Delete(deleteUserRole);
            }

            foreach (var role in model.Roles)
            {
                // A role the user does not yet hold gets a minimal role record, its entity links
                // and then the AuthUserRole link. A role the user already holds only has its
                // entity links rebuilt.
                var exists = existingUserRoles.FirstOrDefault(x => x.AuthRoleId == role.RoleId);
                if (exists == null)
                {
                    // New role needs to save the minimum so it can be reference to on the UI.
                    _authRoleService.AddMinimum(new AuthRoleService.RoleMinimumSaveParams
                    {
                        RoleId = role.RoleId,
                        Name = role.Name,
                        IsEntityRole = role.IsEntityRole
                    }, _storage);

                    AddUserRoleEntities(role, model.UserId);

                    _storage.Add(new AuthUserRole
                    {
                        AuthRoleId = role.RoleId,
                        AuthUserId = model.UserId
                    });
                }
                else
                {
                    AddUserRoleEntities(role, model.UserId);
                }
            }
        }

        /// <summary>
        /// Adds <see cref="AuthUserRoleEntity"/> to storage, so that it links users with <see cref="AuthRole"/> and <see cref="AuthRoleEntityModel"/>
        /// </summary>
        /// <param name="role"></param>
        /// <param name="userId"></param>
        private void AddUserRoleEntities(AuthRoleModel role, string userId)
        {
            // Replaces rather than merges: every stored link for this user and role is deleted,
            // then one link is added per RoleEntity in the model. An empty RoleEntities list
            // leaves the role with no entity links.
            var entities = _storage.AuthUserRoleEntities.Where(x => x.AuthRoleId == role.RoleId && x.AuthUserId == userId).ToList();

            foreach (var entity in entities)
            {
                _storage.Delete(entity);
            }

            foreach (var roleEntity in role.RoleEntities)
            {
                _storage.Add(new AuthUserRoleEntity
                {
                    EntityId = roleEntity.EntityId,
                    Name = roleEntity.Name,
                    AuthUserId = userId,
                    AuthRoleId = role.RoleId
                });
            }
        }

        private void HandleUserGroups(AddUpdateAuthUserModel model)
        {
            // Groups use the same pattern as tenants: memberships missing from the model are
            // deleted and new ones are added. Kept memberships are not touched, so group names and
            // dates are written only when the membership is first created.
            var addUserGroups = model.Groups.Select(x => x.GroupId).ToList();

            var existingGroups = _storage.AuthUserGroups.Where(x => x.AuthUserId == model.UserId).ToList();
            foreach (var delete in existingGroups.Where(x => !addUserGroups.Contains(x.AuthGroupId)).ToList())
            {
                existingGroups.Remove(delete);
                _storage.Delete(delete);
            }

            foreach (var group in model.Groups)
            {
                if (!existingGroups.Any(x => x.AuthGroupId == group.GroupId))
                {
                    // The minimal group record carries the group's TenantId and ModifiedUtc as
                    // given by the model.
                    _authGroupService.AddMinimum(new AuthGroupService.GroupMinimumSaveParams
                    {
                        GroupId = group.GroupId,
                        TenantId = group.TenantId,
                        Name = group.Name,
                        ModifiedUtc = group.ModifiedUtc
                    }, _storage);

                    _storage.Add(new AuthUserGroup
                    {
                        AuthGroupId = group.GroupId,
                        AuthUserId = model.UserId
                    });
                }
            }
        }


        private void HandleUserTenant(AddUpdateAuthUserModel model)
        {
            // The tenant ids in the model are the user's complete tenant membership; any stored
            // tenant not among them is removed.
            var addUserTenants = model.Tenants.Select(x => x.TenantId).ToList();

            var existingTenants = _storage.AuthUserTenants.Where(x => x.AuthUserId == model.UserId).ToList();
            foreach (var delete in existingTenants.Where(x => !addUserTenants.Contains(x.AuthTenantId)).ToList())
            {
                existingTenants.Remove(delete);
                _storage.Delete(delete);
            }

            foreach (var tenant in model.Tenants)
            {
                if (!existingTenants.Any(x => x.AuthTenantId == tenant.TenantId))
                {
                    // A minimal tenant record is created before the AuthUserTenant link that
                    // references it.
                    _authTenantService.AddMinimum(new AuthTenantService.TenantMinimumSaveParams
                    {
                        TenantId = tenant.TenantId,
                        Name = tenant.Name,
                        ModifiedUtc = tenant.ModifiedUtc
                    }, _storage);

                    _storage.Add(new AuthUserTenant
                    {
                        AuthTenantId = tenant.TenantId,
                        AuthUserId = model.UserId
                    });
                }
            }
        }

        public AuthSharedUserModel? Get(string userId)
        {
            _storage.AuthUsers.FirstOrDefault(x => x.UserId == userId);

            return null;
        }

        /// <summary>
        /// Returns the highest stored user ModifiedUtc. With no users it returns DateTime.MinValue,
        /// the earliest possible value.
        /// </summary>
        public DateTime GetLatestUserModifiedUtc()
        {
            var user = _storage.AuthUsers.OrderByDescending(x => x.ModifiedUtc).FirstOrDefault();

            if (user != null)
            {
                return user.ModifiedUtc;
            }

            return DateTime.MinValue;
        }

        public DateTime GetLatestTenantModifiedUtc()
        {
            // Same approach as for users, over AuthTenants.
            var tenant = _storage.AuthTenants.OrderByDescending(x => x.ModifiedUtc).FirstOrDefault();

            if (tenant != null)
            {
                return tenant.ModifiedUtc;
            }

            return DateTime.MinValue;
        }

        public DateTime GetLatestGroupModifiedUtc()
        {
            // Same approach as for users, over AuthGroups.
            var group = _storage.AuthGroups.OrderByDescending(x => x.ModifiedUtc).FirstOrDefault();

            if (group != null)
            {
                return group.ModifiedUtc;
            }

            return DateTime.MinValue;
        }

        private List<string> Validate(AddUpdateAuthUserModel authUserModel)
        {
            var errors = new List<string>();

            // A null model returns its single error at once, so the field checks below never
            // dereference null.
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

        public List<string> GetAllowedTenantIds()
        {
            // Projects the allowed tenant rows to their TenantId values only.
            return _storage.AllowedTenants.Select(x => x.TenantId).ToList();
        }

        public List<string> GetUserCustomFieldsToSync()
        {
            // Lists the CustomFieldId of each configured sync field.
            return _storage.AuthSyncCustomFields.Select(x => x.CustomFieldId).ToList();
        }
    }
}
