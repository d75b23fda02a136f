/*
 * Creates, reads, updates and soft-deletes the per-tenant custom field definitions kept in
 * IStorage. Each write method takes an optional transaction handler and resolves its storage
 * through BaseDbTransactionStorageFactory. It calls SaveChanges itself only when no handler is
 * given, so a caller that passes one must save the work. Add and Update run a private validator
 * first and throw CustomValidationException with every error key found. A row missing in Update or
 * Delete raises the same exception type, and reads project rows through the shared ToModel
 * expression.
 */
using System.Linq.Expressions;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.Models;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Base.Entities;
using PelveTix.Base.Core.Definitions;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Helpers.CustomField;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.CustomFields;

public class CustomFieldService : ICustomFieldService
{
    /// <summary>
    /// GetCustomFieldsByEntity queries this store directly; the other methods hand it to
    /// BaseDbTransactionStorageFactory together with any transaction handler.
    /// </summary>
    private readonly IStorage _storage;

    public CustomFieldService(IStorage storage)
    {
        _storage = storage;
    }

    public ServerResponse<string> Add(AddCustomFieldModel model, string tenantId, IDbTransactionHandler? dbTransactionHandler = null)
    {
        // An id is built from the tenant id only when the caller sends none, so a supplied id is
        // kept. This runs before ValidateAdd, so the id check sees the final value.
        model.CustomFieldId = string.IsNullOrEmpty(model.CustomFieldId) ? ConfigIdHelper.GetUniqueIdFromTenantId(tenantId, ConfigModuleType.Base, ConfigEntityType.CustomField) : model.CustomFieldId;
        var errors = ValidateAdd(model);

        if (errors.Any())
        {
            // throw custom validation exception
            throw new CustomValidationException("Add - Validation is invalid", errors);
        }

        // The tenant comes from the parameter, not the model. AdditionalSettings is stored as
        // serialized text, or null when absent, and ToModel reads it back through
        // CustomFieldHelper.CreateAdditionalSettings.
        var entity = new CustomField(tenantId)
        {
            CustomFieldId = model.CustomFieldId,
            Title = model.Title,
            DataType = model.DataType,
            FieldType = model.FieldType,
            CustomFieldEntityId = model.CustomFieldEntityId,
            TabName = model.TabName,
            FieldNeedToBeAnonymized = model.FieldNeedToBeAnonymized,
            OptionFieldsJson = model.OptionFieldsJson,
            OptionValuesJson = model.OptionValuesJson,
            Encrypted = model.Encrypted,
            ReadOnly = model.ReadOnly,
            AdditionalSettingsJson = model.AdditionalSettings == null ? null : SharedInstanceHelper.SerializeObject(model.AdditionalSettings)
        };

        var storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);
        storage.Add(entity);

        // With a handler the row is only added to the pending work, and the caller decides when it
        // is saved.
        if (dbTransactionHandler == null)
            storage.SaveChanges();

        // The id is returned both as EntityId and as Data.
        return new ServerResponse<string> { EntityId = model.CustomFieldId, Data = model.CustomFieldId };
    }


    /// <summary>
    /// The model of a stored custom field, as Get and GetCustomFieldsByEntity return it.
    /// </summary>
    private static readonly Expression<Func<CustomField, AuthCustomFieldModel>> ToModel = c => new AuthCustomFieldModel()
    {
        CustomFieldId = c.CustomFieldId,
        CustomFieldEntityId = c.CustomFieldEntityId,
        DataType = c.DataType,
        FieldType = c.FieldType,
        Title = c.Title,
        TabName = c.TabName,
        FieldNeedToBeAnonymized = c.FieldNeedToBeAnonymized,
        OptionFieldsJson = c.OptionFieldsJson,
        OptionValuesJson = c.OptionValuesJson,
        CustomFieldEntityName = c.CustomFieldEntity.Name,
        CreatedUtc = c.CreatedUtc,
        ModifiedUtc = c.ModifiedUtc,
        Encrypted = c.Encrypted,
        ReadOnly = c.ReadOnly,
        AdditionalSettings = CustomFieldHelper.CreateAdditionalSettings(c.AdditionalSettingsJson)
    };

    public AuthCustomFieldModel? Get(string customFieldId, IDbTransactionHandler? dbTransactionHandler = null)
    {
        var storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);
        // Matches on id only, with no tenant or DeletedUtc filter, so a soft-deleted field can
        // still be returned; null when nothing matches.
        var data = storage.CustomFields
            .Where(c => c.CustomFieldId == customFieldId)
            .Select(ToModel)
            .FirstOrDefault();

        return data;
    }


    /// <summary>
    /// The tenant's live fields of one custom field entity.
    /// </summary>
    public List<AuthCustomFieldModel> GetCustomFieldsByEntity(string customFieldEntityId, string tenantId)
    {
        // Rows stamped with DeletedUtc by Delete are left out. This method takes no transaction
        // handler and reads _storage directly.
        return _storage.CustomFields
            .Where(c => c.CustomFieldEntityId == customFieldEntityId && c.TenantId == tenantId && c.DeletedUtc == null)
            .Select(ToModel)
            .ToList();
    }

    public ServerResponse<string> Update(UpdateCustomFieldModel model, string tenantId, IDbTransactionHandler? dbTransactionHandler = null)
    {
        var errors = ValidateUpdate(model);

        if (errors.Any())
        {
            // throw custom validation exception
            throw new CustomValidationException("Update - Validation is invalid", errors);
        }

        var storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);
        // The lookup is scoped to the tenant, so another tenant's id ends in the not-found
        // exception below. DeletedUtc is not checked, so a soft-deleted field can still be
        // updated.
        var dbData = storage.CustomFields.FirstOrDefault(x => x.CustomFieldId == model.CustomFieldId && x.TenantId == tenantId);

        if (dbData != null)
        {
            dbData.Title = model.Title;
            dbData.DataType = model.DataType;
            dbData.FieldType = model.FieldType;
            dbData.CustomFieldEntityId = model.CustomFieldEntityId;
            dbData.TabName = model.TabName;
            dbData.FieldNeedToBeAnonymized = model.FieldNeedToBeAnonymized;
            dbData.OptionFieldsJson = model.OptionFieldsJson;
            dbData.OptionValuesJson = model.OptionValuesJson;
            dbData.Encrypted = model.Encrypted;
            dbData.ReadOnly = model.ReadOnly;
            // Same rule as Add: a null AdditionalSettings clears the stored JSON.
            dbData.AdditionalSettingsJson = model.AdditionalSettings == null ? null : SharedInstanceHelper.SerializeObject(model.AdditionalSettings);
            // Only ModifiedUtc is stamped; CreatedUtc stays as stored.
            dbData.ModifiedUtc = DateTime.UtcNow;
            if (dbTransactionHandler == null)
                storage.SaveChanges();

            return new ServerResponse<string> { EntityId = model.CustomFieldId, Data = model.CustomFieldId };
        }
        else
        {
            throw new CustomValidationException("Could not find entity!", new List<string>()
            {
                ErrorKeys.CouldNotFindCustomField
            });
        }
    }

    /// <summary>
    /// Soft delete: the field and its values stay in storage with DeletedUtc set. Returns true on
    /// success and throws, never returning false, when the tenant has no such field.
    /// </summary>
    public bool Delete(string id, string tenantId, IDbTransactionHandler? dbTransactionHandler = null)
    {
        var storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);
        var dbData = storage.CustomFields.FirstOrDefault(x => x.CustomFieldId == id && x.TenantId == tenantId);
        if (dbData != null)
        {
            dbData.DeletedUtc = DateTime.UtcNow;
            dbData.ModifiedUtc = DateTime.UtcNow;
            // The field's values for this tenant are loaded with ToList before being changed, then
            // stamped like the field. DateTime.UtcNow is read on each assignment, so the stamps
            // can differ slightly.
            foreach (var c in storage.CustomFieldValues
                         .Where(x => x.CustomFieldId == id && x.TenantId == tenantId).ToList())
            {
                c.DeletedUtc = DateTime.UtcNow;
                c.ModifiedUtc = DateTime.UtcNow;
            }

            if (dbTransactionHandler == null)
                storage.SaveChanges();

            return true;
        }

        throw new CustomValidationException("Could not find entity!",
            new List<string> { ErrorKeys.CouldNotFindCustomField });
    }

    /// <summary>
    /// Collects every failure instead of stopping at the first; an empty title and an empty entity
    /// id give two keys, and an empty list means the model passed.
    /// </summary>
    private List<string> ValidateAdd(AddCustomFieldModel model)
    {
        var errors = new List<string>();

        if (string.IsNullOrEmpty(model.CustomFieldId))
        {
            errors.Add(ErrorKeys.CustomFieldIdRequired);
        }

        if (string.IsNullOrEmpty(model.Title))
        {
            errors.Add(ErrorKeys.CustomFieldTitleRequired);
        }

        if (string.IsNullOrEmpty(model.CustomFieldEntityId))
        {
            errors.Add(ErrorKeys.CustomFieldEntityRequired);
        }

        return errors;
    }

    /// <summary>
    /// Same three checks as ValidateAdd, but no id is filled in beforehand here, so an update
    /// without CustomFieldId is always rejected.
    /// </summary>
    private List<string> ValidateUpdate(UpdateCustomFieldModel model)
    {
        var errors = new List<string>();

        if (string.IsNullOrEmpty(model.CustomFieldId))
        {
            errors.Add(ErrorKeys.CustomFieldIdRequired);
        }

        if (string.IsNullOrEmpty(model.Title))
        {
            errors.Add(ErrorKeys.CustomFieldTitleRequired);
        }

        if (string.IsNullOrEmpty(model.CustomFieldEntityId))
        {
            errors.Add(ErrorKeys.CustomFieldEntityRequired);
        }

        return errors;
    }
}
