/*
 * Records authentication groups in storage. A group can be added only when its id is missing, or
 * added or updated together with its custom field values. Both public methods validate first and
 * throw CustomValidationException with every collected error key. They then look the group up by
 * GroupId in the passed storage or, if none was passed, the injected one. With a passed storage
 * the changes are only staged and the caller saves them; otherwise SaveChanges runs at the end.
 * Custom field values are matched to the model by CustomFieldId, and new ones are created through
 * the injected custom field value service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Models.Auth;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Helpers.Validation;

namespace PelveTix.Base.Core.Services.AuthSync;

public class AuthGroupService
{
    #region Construct
    private readonly IStorage _storage;
    private readonly IDateTimeProvider _dateTimeProvider;
    private readonly AuthCustomFieldValueService _authCustomFieldValueService;

    public AuthGroupService
        (
            IStorage storage,
            IDateTimeProvider dateTimeProvider,
            AuthCustomFieldValueService authCustomFieldValueService
        )
    {
        _storage = storage;
        _dateTimeProvider = dateTimeProvider;
        _authCustomFieldValueService = authCustomFieldValueService;
    }

    #endregion Construct

    #region Add

    /// <summary>
    /// Only inserts: if a group with this GroupId already exists, nothing about it changes.
    /// CreatedUtc comes from the date-time provider, while ModifiedUtc is taken from the model.
    /// </summary>
    public void AddMinimum(GroupMinimumSaveParams model, IStorage storage = default)
    {
        var targetStorage = storage ?? _storage;
        var validateAddResults = ValidateMinimum(model);
        if (validateAddResults.Any())
            throw new CustomValidationException("Add - Validation is invalid", validateAddResults);

        var group = targetStorage.AuthGroups.FirstOrDefault(x => x.GroupId == model.GroupId);
        if (group == null)
        {
            targetStorage.Add(new AuthGroup(model.TenantId) //authenticate.AuthGroup
                {
                    GroupId = model.GroupId,
                    Name = model.Name,
                    CreatedUtc = _dateTimeProvider.Now(),
                    ModifiedUtc = model.ModifiedUtc
                }
            );
        }

        if (storage is null)
            targetStorage.SaveChanges();
    }

    /// <summary>
    /// Inserts the group, or overwrites its Name, ModifiedUtc and DeletedUtc; CreatedUtc is set
    /// only on insert. DeletedUtc is copied as given, so a null in the model clears an earlier
    /// deletion time.
    /// </summary>
    public void AddOrUpdate(GroupAddUpdateSaveParams model, IStorage storage = default)
    {
        var targetStorage = storage ?? _storage;
        var validateAddResults = Validate(model);
        if (validateAddResults.Any())
            throw new CustomValidationException("Add - Validation is invalid", validateAddResults);

        var group = targetStorage.AuthGroups.FirstOrDefault(x => x.GroupId == model.GroupId);
        if (group == null)
        {
            targetStorage.Add(new AuthGroup(model.TenantId) //authenticate.AuthGroup
            {
                Name = model.Name,
                GroupId = model.GroupId,
                CreatedUtc = _dateTimeProvider.Now(),
                ModifiedUtc = model.ModifiedUtc,
                DeletedUtc = model.DeletedUtc
            }
            );
        }
        else
        {
            group.Name = model.Name;
            group.ModifiedUtc = model.ModifiedUtc;
            group.DeletedUtc = model.DeletedUtc;
        }

        // Runs for both the insert and the update branch on the same storage, so the custom field
        // changes are saved together with the group.
        HandleCustomFieldValues(model, targetStorage);

        if (storage is null)
            targetStorage.SaveChanges();
    }
    #endregion Add

    #region Validation
    /// <summary>
    /// Collects every failing rule rather than stopping at the first: a model with an empty GroupId
    /// and a null Name yields two keys. IsNullOrEmpty lets whitespace-only strings through.
    /// </summary>
    private List<string> Validate(GroupAddUpdateSaveParams model)
    {
        var result = new List<string>();

        // Returns early so the property checks below never dereference a null model.
        if (model == null)
        {
            result.Add(ErrorKeys.AuthGroupObjectNull);
            return result;
        }

        if (string.IsNullOrEmpty(model.GroupId))
            result.Add(ErrorKeys.AuthGroupIdRequired);

        if (string.IsNullOrEmpty(model.Name))
            result.Add(ErrorKeys.AuthGroupNameRequired);

        if (string.IsNullOrEmpty(model.TenantId))
            result.Add(ErrorKeys.AuthGroupTenantIdRequired);

        return result;
    }

    private List<string> ValidateMinimum(GroupMinimumSaveParams model)
    {
        var result = new List<string>();

        if (model == null)
        {
            result.Add(ErrorKeys.AuthGroupObjectNull);
            return result;
        }

        if (string.IsNullOrEmpty(model.GroupId))
            result.Add(ErrorKeys.AuthGroupIdRequired);

        if (string.IsNullOrEmpty(model.Name))
            result.Add(ErrorKeys.AuthGroupNameRequired);

        if (string.IsNullOrEmpty(model.TenantId))
            result.Add(ErrorKeys.AuthGroupTenantIdRequired);

        return result;
    }
    #endregion Validation

    #region Helpers

    /// <summary>
    /// Matches stored values to the model by CustomFieldId. Example: stored A and B with model B
    /// and C gives A deleted, C added through the service, and B's Value overwritten with the
    /// model's.
    /// </summary>
    private void HandleCustomFieldValues(GroupAddUpdateSaveParams model, IStorage storage)
    {
        // Selects only by EntityId equal to the group id. The list is built before any change, so
        // the delete, add and update passes all compare against the state before this call, and a
        // value added here is not revisited by the update loop.
        var existingCustomFieldValues = storage.AuthCustomFieldValues.Where(x => x.EntityId == model.GroupId).ToList();

        foreach (var delete in existingCustomFieldValues.Where(x => !model.CustomFieldValues.Any(y => y.CustomFieldId == x.CustomFieldId)).ToList())
            storage.Delete(delete);

        foreach (var add in model.CustomFieldValues.Where(x => !existingCustomFieldValues.Any(y => y.CustomFieldId == x.CustomFieldId)).ToList())
        {
            _authCustomFieldValueService.Add(new AuthCustomFieldValueService.CustomFieldValueSaveParams
            {
                CustomFieldId = add.CustomFieldId,
                EntityId = model.GroupId,
                Value = add.Value,
                TenantId = add.TenantId,
                CustomFieldEntity = AuthCustomFieldEntity.Group
            }, storage);
        }

        //Update...
        foreach (var update in existingCustomFieldValues.Where(x => model.CustomFieldValues.Any(y => y.CustomFieldId == x.CustomFieldId)).ToList())
        {
            // If the model lists the same CustomFieldId more than once, the first entry's Value
            // wins.
            var newValue = model.CustomFieldValues.FirstOrDefault(x => x.CustomFieldId == update.CustomFieldId);
            if (newValue != null)
                update.Value = newValue.Value;
        }
    }
    #endregion Helpers
    #region Models
    /// <summary>
    /// The constructor starts CustomFieldValues as an empty list, so a model that sets no values
    /// makes HandleCustomFieldValues delete every stored value for the group.
    /// </summary>
    public class GroupAddUpdateSaveParams
    {
        public string GroupId { get; set; }
        public string Name { get; set; }
        public DateTime ModifiedUtc { get; set; }
        public DateTime? DeletedUtc { get; set; }
        public string TenantId { get; set; }

        public List<AuthCustomFieldValueModel> CustomFieldValues { get; set; }

        public GroupAddUpdateSaveParams()
        {
            CustomFieldValues = new List<AuthCustomFieldValueModel>();
        }
    }

    public class GroupMinimumSaveParams
    {
        public string GroupId { get; set; }
        public string Name { get; set; }
        public DateTime ModifiedUtc { get; set; }
        public string TenantId { get; set; }
    }

    #endregion Models
}
