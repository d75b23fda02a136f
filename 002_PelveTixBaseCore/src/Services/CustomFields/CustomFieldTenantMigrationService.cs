/*
 * Moves a tenant's custom field definitions into and out of a tenant migration specification, and
 * removes them on request. Export reads the tenant's non-deleted fields through a new database
 * context into the specification's CustomFields list. Import deserializes a specification from
 * JSON, rewrites the tenant part of each field id to the active tenant, and adds or updates each
 * field through the custom field service. Delete either stamps DeletedUtc on rows that are not yet
 * deleted, or removes all of the tenant's rows, first with raw SQL and then through storage.
 * GetMigrationEntity reports the count of non-deleted rows under EntityName, which is also the
 * label on Import's messages and exceptions.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.IO;
using System.Linq;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.SharedInterfaces;
using PelveTix.Auth.Contract.Types;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Base.Entities;
using PelveTix.Base.Core.Helpers;
using PelveTix.Custom.Core.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.TenantMigration;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.CustomFields;

public class CustomFieldTenantMigrationService : PelveTix.Shared.Core.Services.ITenantMigrationEntityService
{
    // Private data members
    private IStorage _storage;
    private PelveTix.Shared.Core.Helpers.SharedIdHelper _idHelper;
    private IAuthContractJsonConverter _jsonConverter;
    private ICustomFieldService _customFieldService;
    private IBaseDbFactory _baseDbFactory;
    private IDateTimeProvider _dateTimeProvider;

    // Constructors
    public CustomFieldTenantMigrationService(
        IStorage storage,
        SharedIdHelper sharedIdHelper,
        IAuthContractJsonConverter jsonConverter,
        ICustomFieldService customFieldService,
        IBaseDbFactory dbFactory,
        IDateTimeProvider dateTimeProvider
        )
	{
            _storage = storage;
            _idHelper = sharedIdHelper;
            _jsonConverter = jsonConverter;
            _customFieldService = customFieldService;
            _baseDbFactory = dbFactory;
            _dateTimeProvider = dateTimeProvider;
    }
    // Public properties
    public string EntityName { get { return _idHelper.GetName<BaseIdDefinition.CustomField>(); } }

    // Public methods
    public TenantMigrationImportResult Import(string activeTenantId, string jsonData)
    {
        var result = new TenantMigrationImportResult();

        var msgFromEntityName = EntityName;

        // Any exception, whether from deserialization or from an Add or Update, stops the loop.
        // Fields processed before it stay imported, and the result holds the exception in place of
        // the finished message.
        try
        {
            result.AddFriendlyMessage("Started importing", msgFromEntityName);

            var specification = _jsonConverter.DeserializeObject<TenantMigrationSpecificationBaseModel>(jsonData);

            // A specification without CustomFields is not an error: only the start and finish
            // messages are recorded.
            if (specification.CustomFields != null)
            {
                foreach (var customFieldToImport in specification.CustomFields)
                {
                    // The id is rewritten in place on the deserialized model before the lookup, so
                    // the existence check, Add and Update all use the tenant-fixed id.
                    customFieldToImport.CustomFieldId = _idHelper.TryFixTenantIdPart(customFieldToImport.CustomFieldId, activeTenantId);
                    // Storage is queried once per field, and soft-deleted rows are skipped. A
                    // field whose only match is soft-deleted therefore goes to Add, not Update.
                    if (!_storage.CustomFields.Any(x => x.CustomFieldId == customFieldToImport.CustomFieldId && x.TenantId == activeTenantId && x.DeletedUtc == null))
                    {
                        // Add receives no ModifiedUtc, while the Update below passes the imported
                        // ModifiedUtc through.
                        _customFieldService.Add(new Shared.Core.Models.CustomField.AddCustomFieldModel()
                        {
                            CustomFieldEntityId = customFieldToImport.CustomFieldEntityId,
                            CustomFieldId = customFieldToImport.CustomFieldId,
                            DataType = customFieldToImport.DataType,
                            Encrypted = customFieldToImport.Encrypted,
                            FieldNeedToBeAnonymized = customFieldToImport.FieldNeedToBeAnonymized,
                            FieldType = customFieldToImport.FieldType,
                            OptionFieldsJson = customFieldToImport.OptionFieldsJson,
                            OptionValuesJson = customFieldToImport.OptionValuesJson,
                            TabName = customFieldToImport.TabName,
                            Title = customFieldToImport.Title
                        }, activeTenantId, null);
                    }
                    else
                    {
                        _customFieldService.Update(new Shared.Core.Models.CustomField.UpdateCustomFieldModel()
                        {
                            CustomFieldEntityId = customFieldToImport.CustomFieldEntityId,
                            CustomFieldId = customFieldToImport.CustomFieldId,
                            DataType = customFieldToImport.DataType,
                            Encrypted = customFieldToImport.Encrypted,
                            FieldNeedToBeAnonymized = customFieldToImport.FieldNeedToBeAnonymized,
                            FieldType = customFieldToImport.FieldType,
                            OptionFieldsJson = customFieldToImport.OptionFieldsJson,
                            OptionValuesJson = customFieldToImport.OptionValuesJson,
                            TabName = customFieldToImport.TabName,
                            Title = customFieldToImport.Title,
                            ModifiedUtc = customFieldToImport.ModifiedUtc
                        }, activeTenantId, null);
                    }
                }
            }

            result.AddFriendlyMessage("Finished importing", msgFromEntityName);
        }
        catch (Exception exc)
        {
            // The exception's own message doubles as the text recorded for it.
            result.AddException(exc, exc.Message, msgFromEntityName);
        }

        return result;
    }

    /// <summary>
    /// Overwrites specification.CustomFields with a new list, which is empty rather than null when
    /// the tenant has no live fields. The context comes from the factory rather than shared storage
    /// and is disposed at the end of the method, after ToList has run the query.
    /// </summary>
    public void Export(string activeTenantId, TenantMigrationSpecificationBaseModel specification)
    {
        using var context = _baseDbFactory.Create();

        // CustomFieldEntity.Name is read inside the projection, so the query resolves it without
        // loading the related entity.
        specification.CustomFields = context.CustomFields.Where(c => c.TenantId == activeTenantId && c.DeletedUtc == null)
            .Select(c => new PelveTix.Auth.Contract.Models.AuthCustomFieldModel()
            {
                CustomFieldEntityId = c.CustomFieldEntityId,
                CustomFieldEntityName = c.CustomFieldEntity.Name,
                CustomFieldId = c.CustomFieldId,
                DataType = c.DataType,
                Encrypted = c.Encrypted,
                FieldNeedToBeAnonymized = c.FieldNeedToBeAnonymized,
                FieldType = c.FieldType,
                OptionFieldsJson = c.OptionFieldsJson,
                OptionValuesJson = c.OptionValuesJson,
                TabName = c.TabName,
                Title = c.Title,
                ModifiedUtc = c.ModifiedUtc,
                CreatedUtc = c.CreatedUtc
            }).ToList();
    }

    /// <summary>
    /// Returns false on any exception from either branch. It returns true otherwise, including when
    /// the tenant has no rows.
    /// </summary>
    public bool Delete(string activeTenantId, bool softDelete = false)
    {
        try
        {
            if (softDelete)
            {
                // Only rows without DeletedUtc are stamped, so earlier deletion times are kept.
                // Now() is called once per row, so the stamped times need not be identical.
                var customFieldsToDelete = _storage.CustomFields.Where(x => x.TenantId == activeTenantId && x.DeletedUtc == null)
                    .ToList();

                foreach (var customField in customFieldsToDelete)
                {
                    customField.DeletedUtc = _dateTimeProvider.Now();
                }

                // SaveChanges is skipped when nothing was stamped.
                if (customFieldsToDelete.Any())
                {
                    _storage.SaveChanges();
                }
            }
            else
            {
                // The cast requires storage to be an EF DbContext. ExecuteSql sends the
                // interpolated tenant id as a SQL parameter. Any failure is swallowed by the inner
                // catch, so the storage-based delete below still runs.
                try
                {
                    ((DbContext)_storage).Database.ExecuteSql($"DELETE FROM [Base].CustomFields WHERE TenantId={activeTenantId}");
                }
                catch
                {
                    // We do not care about this. This might not be the 1st time when we delete, and original table might not exist.

                }

                // Rows are reloaded after the raw delete. Soft-deleted rows are included, so the
                // hard path removes every tenant row that storage still returns.
                var entries = _storage.CustomFields.Where(x => x.TenantId == activeTenantId).ToArray();
                var entriesCount = entries.Count();

                for (var i = 0; i < entriesCount; i++)
                {
                    var item = entries[i];
                    _storage.Delete(item);
                }

                // SaveChanges runs only when at least one row was marked for deletion.
                if (entries.Any())
                {
                    _storage.SaveChanges();
                }
            }
        }
        catch
        {
            return false;
        }

        return true;
    }

    #region GetMigrationEntity
    public TenantMigrationEntityInfo GetMigrationEntity(string activeTenantId)
    {
        // Only rows without DeletedUtc are counted, which matches what Export writes.
        var count = _storage.CustomFields.Count(x => x.TenantId == activeTenantId && x.DeletedUtc == null);
        
        return new TenantMigrationEntityInfo()
        {
            Name = EntityName,
            Description = "Custom Fields",
            Count = count
        };
    }
    #endregion
}
