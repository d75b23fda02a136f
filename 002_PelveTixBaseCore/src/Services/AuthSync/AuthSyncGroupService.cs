/*
 * Creates, updates, reads and deletes auth groups in storage and returns them as GroupSyncModel
 * objects, keeping each group's custom field values in step with the incoming model. Each write
 * method validates first and throws CustomValidationException with the collected error keys. When
 * no storage is passed, the write methods use the injected storage and call SaveChanges
 * themselves. When a storage is passed, its caller must save. AddOrUpdate compares the group's
 * stored custom field values with the model's list by CustomFieldId, then deletes, adds or updates
 * them on that same storage before any save.
 */
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Base.Core.Definitions;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models.AuthSync;

namespace PelveTix.Base.Core.Services.AuthSync
{
    public class AuthSyncGroupService : IAuthSyncGroupService
    {
        private readonly IStorage _storage;
        private readonly IDateTimeProvider _dateTimeProvider;
        /// <summary>
        /// Creates the new custom field value rows that AddOrUpdate needs, on whatever storage
        /// AddOrUpdate is using.
        /// </summary>
        private readonly AuthCustomFieldValueService _authCustomFieldValueService;
        
        public AuthSyncGroupService(IStorage storage, IDateTimeProvider dateTimeProvider, AuthCustomFieldValueService authCustomFieldValueService)
        {
            _storage = storage;
            _dateTimeProvider = dateTimeProvider;
            _authCustomFieldValueService = authCustomFieldValueService;
        }

        /// <summary>
        /// Passing null makes the overload below use the injected storage and commit its own
        /// changes.
        /// </summary>
        public GroupSyncModel AddMinimum(GroupMinimumSaveParams model)
        {
            return AddMinimum(model, null);
        }

        public GroupSyncModel AddOrUpdate(GroupAddUpdateSaveParams model)
        {
            return AddOrUpdate(model, null);
        }

        /// <summary>
        /// Looks up by GroupId only, so a soft-deleted group is still returned; null means no group
        /// has that id.
        /// </summary>
        public GroupSyncModel GetById(string id)
        {
            var group = _storage.AuthGroups.FirstOrDefault(x => x.GroupId == id);
            if (group != null)
            {
                return CreateSyncModel(group);
            }
            
            return null;
        }

        /// <summary>
        /// A null or empty tenantId returns groups of every tenant; soft-deleted groups are
        /// included either way.
        /// </summary>
        public IEnumerable<GroupSyncModel> GetAll(string tenantId = null)
        {
            var groups = new List<GroupSyncModel>();
            IQueryable<AuthGroup> groupQuery = _storage.AuthGroups;
            
            if (!string.IsNullOrEmpty(tenantId))
            {
                groupQuery = groupQuery.Where(x => x.TenantId == tenantId);
            }
            
            // The query runs once here, so the mapping loop works on loaded entities.
            var groupDbs = groupQuery.ToList();
            foreach (var groupDb in groupDbs)
            {
                groups.Add(CreateSyncModel(groupDb));
            }

            return groups;
        }

        /// <summary>
        /// Returns false without saving when the id is not found. A soft delete only stamps
        /// DeletedUtc, so GetById and GetAll still return the row; a hard delete removes it.
        /// </summary>
        public bool Delete(string groupId, bool softDelete = true)
        {
            var group = _storage.AuthGroups.FirstOrDefault(x => x.GroupId == groupId);
            if (group != null)
            {
                if (softDelete)
                {
                    group.DeletedUtc = _dateTimeProvider.Now();
                }
                else
                {
                    _storage.Delete(group);
                }

                _storage.SaveChanges();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only inserts: if a group with this GroupId already exists it is returned as stored, and
        /// the model's Name and ModifiedUtc are ignored.
        /// </summary>
        public GroupSyncModel AddMinimum(GroupMinimumSaveParams model, IStorage storage = null)
        {
            var currentStorage = storage ?? _storage;
            
            var validationResult = ValidateMinimum(model);
            if (validationResult.Any())
            {
                throw new CustomValidationException("Add - Validation is invalid", validationResult);
            }
            
            var dbGroup = currentStorage.AuthGroups.FirstOrDefault(x => x.GroupId == model.GroupId);
            if (dbGroup == null)
            {
                // CreatedUtc comes from the provider's clock, while ModifiedUtc is taken from the
                // caller's model.
                dbGroup = currentStorage.Add(new AuthGroup(model.TenantId)
                {
                    GroupId = model.GroupId,
                    Name = model.Name,
                    CreatedUtc = _dateTimeProvider.Now(),
                    ModifiedUtc = model.ModifiedUtc
                });
            }
            
            // A storage supplied by the caller is left unsaved, so several calls can be committed
            // together by that caller.
            if (storage == null)
            {
                currentStorage.SaveChanges();
            }
            return CreateSyncModel(dbGroup);
        }

        /// <summary>
        /// For an existing group, Name, ModifiedUtc and DeletedUtc are overwritten from the model,
        /// so the model can set or replace a soft delete; TenantId is kept as stored.
        /// </summary>
        public GroupSyncModel AddOrUpdate(GroupAddUpdateSaveParams model, IStorage storage = null)
        {
            var currentStorage = storage ?? _storage;
            
            var validationResult = Validate(model);
            if (validationResult.Any())
            {
                throw new CustomValidationException("Add - Validation is invalid", validationResult);
            }

            var dbGroup = currentStorage.AuthGroups.FirstOrDefault(x => x.GroupId == model.GroupId);
            if (dbGroup == null)
            {
                dbGroup = currentStorage.Add(new AuthGroup(model.TenantId)
                {
                    Name = model.Name,
                    GroupId = model.GroupId,
                    CreatedUtc = _dateTimeProvider.Now(),
                    ModifiedUtc = model.ModifiedUtc,
                    DeletedUtc = model.DeletedUtc
                });
            }
            else
            {
                dbGroup.Name = model.Name;
                dbGroup.ModifiedUtc = model.ModifiedUtc;
                dbGroup.DeletedUtc = model.DeletedUtc;
            }
            
            // Runs before the save so that group and custom field changes are committed in the
            // same SaveChanges.
            HandleCustomFieldValues(model, currentStorage);
            
            if (storage == null)
            {
                currentStorage.SaveChanges();
            }
            
            return CreateSyncModel(dbGroup);
        }

        /// <summary>
        /// Collects every missing field instead of stopping at the first; for example, an empty
        /// GroupId and a null Name give two keys. A null model returns only the null-object key.
        /// </summary>
        private List<string> Validate(GroupAddUpdateSaveParams model)
        {
            var retVal = new List<string>();
            if (model == null)
            {
                retVal.Add(ErrorKeys.AuthGroupObjectNull);
                return retVal;
            }

            if (string.IsNullOrEmpty(model.GroupId))
            {
                retVal.Add(ErrorKeys.AuthGroupIdRequired);
            }

            if (string.IsNullOrEmpty(model.Name))
            {
                retVal.Add(ErrorKeys.AuthGroupNameRequired);
            }

            if (string.IsNullOrEmpty(model.TenantId))
            {
                retVal.Add(ErrorKeys.AuthGroupTenantIdRequired);
            }

            return retVal;
        }

        /// <summary>
        /// Applies the same four checks as Validate, but to the minimum parameter type.
        /// </summary>
        private List<string> ValidateMinimum(GroupMinimumSaveParams model)
        {
            var retVal = new List<string>();
            if (model == null)
            {
                retVal.Add(ErrorKeys.AuthGroupObjectNull);
                return retVal;
            }

            if (string.IsNullOrEmpty(model.GroupId))
            {
                retVal.Add(ErrorKeys.AuthGroupIdRequired);
            }

            if (string.IsNullOrEmpty(model.Name))
            {
                retVal.Add(ErrorKeys.AuthGroupNameRequired);
            }

            if (string.IsNullOrEmpty(model.TenantId))
            {
                retVal.Add(ErrorKeys.AuthGroupTenantIdRequired);
            }

            return retVal;
        }

        /// <summary>
        /// Matches by CustomFieldId. For example, if the stored values are {A, B} and the model has
        /// {B, C}, then A is deleted, C is added and B takes the model's value. An empty model list
        /// deletes every stored value for the group.
        /// </summary>
        private void HandleCustomFieldValues(GroupAddUpdateSaveParams model, IStorage storage)
        {
            var existingCustomFieldValues = storage.AuthCustomFieldValues
                .Where(x => x.EntityId == model.GroupId)
                .ToList();

            // remove the ones not updated
            var toRemoveExisting = existingCustomFieldValues
                .Where(x =>
                    model.CustomFieldValues.Any(y => y.CustomFieldId == x.CustomFieldId) == false).ToList();

            foreach (var item in toRemoveExisting)
            {
                storage.Delete(item);
            }

            // add custom fields not existing yet
            var toAddNew = model.CustomFieldValues.Where(x =>
                existingCustomFieldValues.Any(y => y.CustomFieldId == x.CustomFieldId) == false).ToList();

            foreach (var item in toAddNew)
            {
                // The new value is written with the same storage so it is part of the pending
                // save, tagged as a group field, with its tenant taken from the item.
                _authCustomFieldValueService.Add(new AuthCustomFieldValueService.CustomFieldValueSaveParams
                {
                    CustomFieldId = item.CustomFieldId,
                    EntityId = model.GroupId,
                    Value = item.Value,
                    TenantId = item.TenantId,
                    CustomFieldEntity = AuthCustomFieldEntity.Group
                }, storage);
            }

            // Update the existing to the new values
            var toUpdate = existingCustomFieldValues.Where(x =>
                 model.CustomFieldValues.Any(y => y.CustomFieldId == x.CustomFieldId)).ToList();

            foreach (var update in toUpdate)
            {
                // If the model lists the same CustomFieldId more than once, the first entry wins.
                var fromModel = model.CustomFieldValues.FirstOrDefault(x =>
                    x.CustomFieldId == update.CustomFieldId);
                if (fromModel != null)
                {
                    update.Value = fromModel.Value;
                }
            }
        }

        /// <summary>
        /// Copies only the group columns; custom field values are not part of the returned model.
        /// </summary>
        private static GroupSyncModel CreateSyncModel(AuthGroup groupDb)
        {
            return new GroupSyncModel
            {
                GroupId = groupDb.GroupId,
                Name = groupDb.Name,
                TenantId = groupDb.TenantId,
                CreatedUtc = groupDb.CreatedUtc,
                ModifiedUtc = groupDb.ModifiedUtc,
                DeletedUtc = groupDb.DeletedUtc
            };
        }
    }
}
