/*
 * Stores, reads, soft-deletes and anonymizes the per-record values of tenant-defined custom fields
 * through a shared storage context. Every writing method takes an optional transaction handler and
 * resolves its storage through BaseDbTransactionStorageFactory. It calls SaveChanges itself only
 * when no handler is given, so a caller who passes a handler must commit the work. The two
 * field-with-value reads decrypt the string values of encrypted fields. ConvertToSaveList encrypts
 * them again so the list can go back through AddAsync, which stores StringValue unchanged. Each
 * synchronous method that has an async counterpart blocks on it.
 */
using System.Text.RegularExpressions;
using PelveTix.Auth.Contract.Types;
using Microsoft.EntityFrameworkCore;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Definitions;
using PelveTix.Custom.Core.Helpers;
using PelveTix.Custom.Core.Definitions;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Helpers.Cryption;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Models.CustomFieldValue;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Types;
using CustomFieldDataType = PelveTix.Auth.Contract.Types.CustomFieldDataType;

namespace PelveTix.Base.Core.Services.CustomFields
{
    /// <summary>
    /// Keeps no state beyond the injected storage and id helper, so each call works only on the
    /// storage context it resolves for itself.
    /// </summary>
    public class CustomFieldValueService : ICustomFieldValueService
    {
        /// <summary>
        /// Passed with the call's transaction handler to BaseDbTransactionStorageFactory on every
        /// call, to pick the storage that call reads and writes.
        /// </summary>
        private readonly IStorage _storage;
        /// <summary>
        /// Used only by AddAsync, to build a value id when the caller supplies none.
        /// </summary>
        private readonly BaseIdHelper _idHelper;

        public CustomFieldValueService(IStorage storage,
            BaseIdHelper idHelper)
        {
            _storage = storage;
            _idHelper = idHelper;
        }

        #region Add

        /// <summary>
        /// Fills in a missing id, validates, maps the model to a tenant-owned entity and adds it.
        /// TimeSpanValue is parsed with TimeSpan.Parse after validation, so text such as "01:30:00"
        /// becomes 90 minutes, while unreadable text throws FormatException before anything is
        /// added.
        /// </summary>
        public async Task AddAsync(AddCustomFieldValueModel model, string tenantId, IDbTransactionHandler? dbTransactionHandler = null, CancellationToken cancellationToken = default)
        {
            // A missing id is built from a per-tenant friendly id passed to GenerateUniqueId.
            // Because this runs before validation, a caller leaving the id empty is not itself a
            // validation error.
            if (string.IsNullOrEmpty(model.CustomFieldValueId))
            {
                var friendlyId =
                    await _idHelper.CreateFriendlyIdAsync<BaseIdDefinition.CustomFieldValue>(tenantId);
                model.CustomFieldValueId =
                    _idHelper.GenerateUniqueId<BaseIdDefinition.CustomFieldValue>(tenantId, friendlyId);
            }

            // ValidateAdd gathers every failing check, so one exception carries all error keys; a
            // model missing both CustomFieldId and EntityId yields two keys.
            var valid = ValidateAdd(model);

            if (valid.Any())
            {
                throw new CustomValidationException("Add - Validation is invalid", valid);
            }

            // StringValue is stored as given, so callers must encrypt it beforehand for
            // encrypted fields.
            var value = new CustomFieldValue(tenantId)
            {
                CustomFieldValueId = model.CustomFieldValueId,
                CustomFieldId = model.CustomFieldId,
                BoolValue = model.BoolValue,
                DateTimeValue = model.DateTimeValue,
                DecimalValue = model.DecimalValue,
                EntityId = model.EntityId,
                IntValue = model.IntValue,
                DataType = model.DataType,
                StringValue = model.StringValue,
                TimeSpanValue = model.TimeSpanValue == null ? null : TimeSpan.Parse(model.TimeSpanValue),
                Encrypted = model.Encrypted
            };
            
            // The same storage instance is used for the add and the save below, so the save covers
            // this entity.
            var storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);

            await storage.AddAsync(value, cancellationToken);
            
            // With a handler the entity is only tracked here and is written when the handler's
            // owner saves or commits.
            if (dbTransactionHandler is null)
            {
                await storage.SaveChangesAsync(cancellationToken);
            }
        }

        public void Add(AddCustomFieldValueModel model, string tenantId, IDbTransactionHandler? dbTransactionHandler = null)
        {
            // Blocks the calling thread until the async work finishes; GetResult rethrows the
            // original exception, such as CustomValidationException, rather than an
            // AggregateException.
            AddAsync(model, tenantId, dbTransactionHandler).ConfigureAwait(false).GetAwaiter().GetResult();
        }
        #endregion

        #region Get

        /// <summary>
        /// Matches on the value id and returns null when no row matches. The projection runs inside
        /// the query, so only the listed columns are read, and StringValue comes back as stored,
        /// without decryption.
        /// </summary>
        public Task<GetCustomFieldValueModel?> GetAsync(string customFieldValueId, IDbTransactionHandler? dbTransactionHandler = null, CancellationToken cancellationToken = default)
        {
            return BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler).CustomFieldValues
                .Where(c => c.CustomFieldValueId == customFieldValueId)
                .Select(c => new GetCustomFieldValueModel()
                {
                    CustomFieldValueId = c.CustomFieldValueId,
                    CustomFieldId = c.CustomFieldId,
                    EntityId = c.EntityId,
                    DataType = c.DataType,
                    StringValue = c.StringValue,
                    DecimalValue = c.DecimalValue,
                    IntValue = c.IntValue,
                    BoolValue = c.BoolValue,
                    DateTimeValue = c.DateTimeValue,
                    CreatedUtc = c.CreatedUtc,
                    ModifiedUtc = c.ModifiedUtc
                }).FirstOrDefaultAsync(cancellationToken);
        }
        public GetCustomFieldValueModel? Get(string customFieldValueId, IDbTransactionHandler? dbTransactionHandler = null)
        {
            return GetAsync(customFieldValueId, dbTransactionHandler).ConfigureAwait(false).GetAwaiter().GetResult();
        }
        #endregion

        #region Update
        /// <summary>
        /// Validates first, then loads the tenant's row and overwrites its links and value columns
        /// with the model's. The row is loaded through the context, so changing its properties is
        /// enough for the later save to write them.
        /// </summary>
        public void Update(UpdateCustomFieldValueModel model, string tenantId, IDbTransactionHandler? dbTransactionHandler = null)
        {
            var valid = ValidateUpdate(model);

            if (valid.Any())
            {
                throw new CustomValidationException("Update - Validation is invalid", valid);
            }

            var storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);

            // Filtering on tenantId makes an id that belongs to another tenant look the same as
            // one that does not exist.
            var obj = storage.CustomFieldValues.FirstOrDefault(x =>
                x.CustomFieldValueId == model.CustomFieldValueId && x.TenantId == tenantId);
            if (obj != null)
            {
                obj.CustomFieldId = model.CustomFieldId;
                obj.BoolValue = model.BoolValue;
                obj.DateTimeValue = model.DateTimeValue;
                obj.DecimalValue = model.DecimalValue;
                obj.EntityId = model.EntityId;
                obj.IntValue = model.IntValue;
                obj.DataType = model.DataType;
                obj.StringValue = model.StringValue;
                obj.ModifiedUtc = DateTime.UtcNow;
                
                if (dbTransactionHandler is null)
                {
                    storage.SaveChanges();
                }
                return;
            }
            


            // Reached only when no row matches both id and tenant; the failure is raised as a
            // validation error with a single key, so callers can handle it like bad input.
            throw new CustomValidationException("Could not find entity!", new List<string>
            {
                ErrorKeys.CouldNotFindCustomFieldValue
            });
        }
        #endregion

        #region Delete

        /// <summary>
        /// Soft delete: the row stays and DeletedUtc marks it, which is what
        /// GetCustomFieldValuesAsync filters out. Returns true on success and throws instead of
        /// returning false when nothing matches.
        /// </summary>
        public bool Delete(string id, string tenantId, IDbTransactionHandler? dbTransactionHandler = null)
        {

            var storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);

            var entity = storage.CustomFieldValues.FirstOrDefault(x =>
                x.CustomFieldValueId == id && x.TenantId == tenantId);
            
            if (entity != null)
            {
                entity.DeletedUtc = DateTime.UtcNow;
                entity.ModifiedUtc = DateTime.UtcNow;
                
                if (dbTransactionHandler is null)
                {
                    storage.SaveChanges();
                }
                return true;
            }
            
            throw new CustomValidationException("Could not find entity!", new List<string>
            {
                ErrorKeys.CouldNotFindCustomFieldValue
            });
        }
        #endregion

        /// <summary>
        /// An empty entity id throws before the list is looked at, so it throws even when values is
        /// null. A null list returns without touching storage or saving.
        /// </summary>
        public async Task AddValuesForEntityAsync(List<AddCustomFieldValueModel> values, string entityId, string tenantId, IDbTransactionHandler? dbTransactionHandler = null, CancellationToken cancellationToken = default)
        {
            if (string.IsNullOrEmpty(entityId))
            {
                throw new ArgumentException("Entity id cannot be null when inserting customfield values");
            }

            if (values is null)
            {
                return;
            }
            
            var storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);
            // The helper is built on the same storage as the save below, so whatever it adds is
            // included in that save or in the caller's transaction.
            var helper = new CustomFieldValueHelper(storage);
            await helper.AddValuesForEntityAsync(values, entityId, tenantId, dbTransactionHandler, cancellationToken);

            if (dbTransactionHandler is null)
            {
                await storage.SaveChangesAsync(cancellationToken);
            }
        }
        
        public void AddValuesForEntity(List<AddCustomFieldValueModel> values, string entityId, string tenantId, IDbTransactionHandler? dbTransactionHandler = null)
        {
            AddValuesForEntityAsync(values, entityId, tenantId, dbTransactionHandler).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Passes values, mode and ids straight to the helper without checks of its own. The
        /// helper's update is synchronous and finishes before the optional async save.
        /// </summary>
        public async Task UpdateValuesForEntityAsync(List<AddCustomFieldValueModel>? values, CrudMode mode, string entityId, string tenantId, IDbTransactionHandler? dbTransactionHandler = null, CancellationToken cancellationToken = default)
        {
            var storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);
            var helper = new CustomFieldValueHelper(storage);
            helper.UpdateValuesForEntity(values, mode, entityId, tenantId);

            if (dbTransactionHandler is null)
            {
                await storage.SaveChangesAsync(cancellationToken);
            }
        }
        
        public void UpdateValuesForEntity(List<AddCustomFieldValueModel>? values, CrudMode mode, string entityId, string tenantId, IDbTransactionHandler? dbTransactionHandler = null)
        {
            UpdateValuesForEntityAsync(values, mode, entityId, tenantId, dbTransactionHandler).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public List<CustomFieldWithValueModel> GetCustomFieldsWithValues(string entityId, string customFieldEntityId, string tenantId, IDbTransactionHandler? dbTransactionHandler = null)
        {
            return GetCustomFieldsWithValuesAsync(entityId, customFieldEntityId, tenantId, dbTransactionHandler).ConfigureAwait(false).GetAwaiter().GetResult();
        }
        
        /// <summary>
        /// Returns at most one model per custom field of the given field-entity type that has a
        /// value for entityId, with decrypted text for encrypted fields.
        /// </summary>
        public async Task<List<CustomFieldWithValueModel>> GetCustomFieldsWithValuesAsync(string entityId, string customFieldEntityId, string tenantId, IDbTransactionHandler? dbTransactionHandler = null, CancellationToken cancellationToken = default)
        {
            var customFields = await SelectWithValues(BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler).CustomFieldValues
                    .Where(x => x.EntityId == entityId && x.CustomField.CustomFieldEntityId == customFieldEntityId))
                .ToListAsync(cancellationToken);
            
            // The query returns one row per stored value, so a field with several values for the
            // same record appears several times. Grouping by CustomFieldId keeps the first row of
            // each field.
            var customFieldsResult = customFields
                .GroupBy(x => x.CustomFieldId)
                .Select(x => x.First())
                .ToList();

            // Encrypted here comes from the field definition, not from the value row. Decryption
            // happens in memory after the query and takes the field id, which ConvertToSaveList
            // also passes to Encrypt.
            foreach (var c in customFieldsResult.Where(x => x.Encrypted == true))
            {
                c.StringValue = CryptionHelper.Decrypt(c.CustomFieldId, c.StringValue);
            }

            return customFieldsResult;
        }

        /// <summary>
        /// One model per stored value with its field's definition; dates and times as text that
        /// DateTime.Parse and TimeSpan.Parse read back.
        /// </summary>
        private static IQueryable<CustomFieldWithValueModel> SelectWithValues(IQueryable<CustomFieldValue> values)
        {
            // EF translates this into a join of each value with its CustomField and
            // CustomFieldEntity. Dates use the round-trip "o" format and time spans their default
            // format, so 90 minutes becomes "01:30:00"; both parse back in ConvertToSaveList and
            // AddAsync.
            return values.Select(x => new CustomFieldWithValueModel()
            {
                CustomFieldEntityId = x.CustomField.CustomFieldEntityId,
                CustomFieldEntityName = x.CustomField.CustomFieldEntity.Name,
                CustomFieldId = x.CustomFieldId,
                DataType = x.CustomField.DataType,
                FieldType = x.CustomField.FieldType,
                Title = x.CustomField.Title,
                TabName = x.CustomField.TabName,
                OptionFieldsJson = x.CustomField.OptionFieldsJson,
                OptionValuesJson = x.CustomField.OptionValuesJson,
                CustomFieldValueId = x.CustomFieldValueId,
                EntityId = x.EntityId,
                StringValue = x.StringValue,
                DecimalValue = x.DecimalValue,
                IntValue = x.IntValue,
                BoolValue = x.BoolValue,
                DateTimeValue = x.DateTimeValue.HasValue ? x.DateTimeValue.Value.ToString("o") : null,
                TimeSpanValue = x.TimeSpanValue.HasValue ? x.TimeSpanValue.Value.ToString() : null,
                Encrypted = x.CustomField.Encrypted,
                ReadOnly = x.CustomField.ReadOnly,
                AdditionalSettingsJson = x.CustomField.AdditionalSettingsJson
            });
        }

        public List<CustomFieldWithStringValueModel> GetCustomFieldsWithStringValues(string customFieldEntityId, string tenantId, IDbTransactionHandler? dbTransactionHandler = null)
        {
            return GetCustomFieldsWithStringValuesAsync(customFieldEntityId, tenantId, dbTransactionHandler).ConfigureAwait(false).GetAwaiter().GetResult();
        }
        
        public async Task<List<CustomFieldWithStringValueModel>> GetCustomFieldsWithStringValuesAsync(string customFieldEntityId, string tenantId, IDbTransactionHandler? dbTransactionHandler = null, CancellationToken cancellationToken = default)
        {
            // Every stored value of the entity type's fields, each as text. The query does not
            // filter on tenantId.
            var values = await SelectWithValues(BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler).CustomFieldValues
                    .Where(x => x.CustomField.CustomFieldEntityId == customFieldEntityId))
                .ToListAsync(cancellationToken);

            // Decrypting before GetValue makes String-type results plain text rather than stored
            // cipher text.
            foreach (var c in values.Where(x => x.Encrypted))
            {
                c.StringValue = CryptionHelper.Decrypt(c.CustomFieldId, c.StringValue);
            }

            // Flattens each value to one string through GetValue; date and time fields keep the
            // text already produced by SelectWithValues.
            return values.Select(x => new CustomFieldWithStringValueModel()
            {
                CustomFieldEntityId = x.CustomFieldEntityId,
                CustomFieldId = x.CustomFieldId,
                DataType = x.DataType,
                FieldType = x.FieldType,
                EntityId = x.EntityId,
                Value = GetValue(x)
            }).ToList();
        }
        
        /// <summary>
        /// Member access on a dynamic argument is bound at runtime, so any object with DataType and
        /// the value properties works, and a missing property throws RuntimeBinderException. An Int
        /// value of 42 gives "42", a Bool true gives "True", a null value gives null, and an
        /// unknown DataType falls to null. Decimal text follows the current culture.
        /// </summary>
        public string? GetValue(dynamic customFieldValue) {
            // Date and DateTime both return DateTimeValue unchanged, as does TimeSpan with
            // TimeSpanValue; with CustomFieldWithValueModel these are already strings.
            return customFieldValue.DataType switch
            {
                CustomFieldDataType.Bool => customFieldValue.BoolValue?.ToString(),
                CustomFieldDataType.Int => customFieldValue.IntValue?.ToString(),
                CustomFieldDataType.Decimal => customFieldValue.DecimalValue?.ToString(),
                CustomFieldDataType.DateTime => customFieldValue.DateTimeValue,
                CustomFieldDataType.String => customFieldValue.StringValue,
                CustomFieldDataType.Date => customFieldValue.DateTimeValue,
                CustomFieldDataType.TimeSpan => customFieldValue.TimeSpanValue,
                _ => null
            };
        }
        
        /// <summary>
        /// Turns read models back into add models. It parses date text with DateTime.Parse and
        /// re-encrypts string values of encrypted fields with the field id. Time-span text is
        /// passed on for AddAsync to parse. The existing value id is kept, so AddAsync does not
        /// generate a new one.
        /// </summary>
        public List<AddCustomFieldValueModel> ConvertToSaveList(List<CustomFieldWithValueModel> values)
        {
            return values.Select(x => new AddCustomFieldValueModel()
            {
                BoolValue = x.BoolValue,
                CustomFieldId = x.CustomFieldId,
                CustomFieldValueId = x.CustomFieldValueId,
                DataType = x.DataType,
                DateTimeValue = x.DateTimeValue != null ? DateTime.Parse(x.DateTimeValue) : null,
                DecimalValue = x.DecimalValue,
                EntityId = x.CustomFieldEntityId,
                IntValue = x.IntValue,
                StringValue = x.Encrypted ? CryptionHelper.Encrypt(x.CustomFieldId, x.StringValue) : x.StringValue,
                TimeSpanValue = x.TimeSpanValue,
                Encrypted = x.Encrypted
            }).ToList();
        }
        
        /// <summary>
        /// Reads the values of the listed fields within one field-entity type, across every record.
        /// Contains becomes an IN list in the query, so an empty list returns no rows. TenantId is
        /// taken from the field definition.
        /// </summary>
        public List<CustomFieldValueEntityModel> GetCustomFieldsWithEntityValues(List<string> customFieldIds, string customFieldEntityId, 
            IDbTransactionHandler? dbTransactionHandler = null)
        {
            return BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler).CustomFieldValues
                .Where(x => x.CustomField.CustomFieldEntityId == customFieldEntityId && customFieldIds.Contains(x.CustomFieldId))
                .Select(x => new CustomFieldValueEntityModel()
                {
                    EntityId = x.EntityId,
                    DataType = x.DataType,
                    BoolValue = x.BoolValue,
                    DateTimeValue = x.DateTimeValue,
                    DecimalValue = x.DecimalValue,
                    IntValue = x.IntValue,
                    StringValue = x.StringValue,
                    TimeSpanValue = x.TimeSpanValue,
                    CustomFieldId = x.CustomFieldId,
                    TenantId = x.CustomField.TenantId,
                    Encrypted = x.CustomField.Encrypted
                })
                .ToList();
        }
        
        /// <summary>
        /// The tenant's live stored values of one entity.
        /// </summary>
        public async Task<IEnumerable<CustomFieldValueEntityModel>> GetCustomFieldValuesAsync(string entityId, string tenantId, IDbTransactionHandler? dbTransactionHandler = null, CancellationToken cancellationToken = default)
        {
            // StringValue is returned as stored even for encrypted fields; the Encrypted flag from
            // the field definition tells callers whether to decrypt.
            return await BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler).CustomFieldValues
                .Where(x => x.EntityId == entityId && x.TenantId == tenantId && x.DeletedUtc == null)
                .Select(x => new CustomFieldValueEntityModel()
                {
                    CustomFieldValueId = x.CustomFieldValueId,
                    EntityId = x.EntityId,
                    DataType = x.DataType,
                    BoolValue = x.BoolValue,
                    DateTimeValue = x.DateTimeValue,
                    DecimalValue = x.DecimalValue,
                    IntValue = x.IntValue,
                    StringValue = x.StringValue,
                    TimeSpanValue = x.TimeSpanValue,
                    CustomFieldId = x.CustomFieldId,
                    TenantId = x.TenantId,
                    Encrypted = x.CustomField.Encrypted
                })
                .ToListAsync(cancellationToken);
        }
        
        /// <summary>
        /// Hands every value of one record whose field is flagged FieldNeedToBeAnonymized to
        /// storage.Delete, and leaves the values of other fields alone.
        /// </summary>
        public void AnonymizeEntityCustomFieldValues(string customFieldEntityId, string anonymizingEntityId, IDbTransactionHandler? dbTransactionHandler = null)
        {
            var storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);
            // ToList runs the query in full before any removal, so the loop below does not remove
            // rows from a query that is still being read.
            var values = storage
                .CustomFieldValues
                .Where(x => x.CustomField.CustomFieldEntityId == customFieldEntityId 
                            && x.EntityId == anonymizingEntityId 
                            && x.CustomField.FieldNeedToBeAnonymized)
                .ToList();

            foreach (var v in values)
            {
                storage.Delete(v);
            }
            
            // As in the other writers, with a handler the removals wait for the caller's commit.
            if (dbTransactionHandler is null)
            {
                storage.SaveChanges();
            }
        }
        
        /// <summary>
        /// Checks only that the three ids are present, treating empty the same as null. It does not
        /// check that the field exists or that the values fit DataType.
        /// </summary>
        private List<string> ValidateAdd(AddCustomFieldValueModel model)
        {
            var valid = new List<string>();

            if (string.IsNullOrEmpty(model.CustomFieldValueId))
            {
                valid.Add(ErrorKeys.CustomFieldValueIdRequired);
            }
            if (string.IsNullOrEmpty(model.CustomFieldId))
            {
                valid.Add(ErrorKeys.CustomFieldValue_CustomFieldIdRequired);
            }
            if (string.IsNullOrEmpty(model.EntityId))
            {
                valid.Add(ErrorKeys.CustomFieldValueEntityIdRequired);
            }

            return valid;
        }

        /// <summary>
        /// Applies the same three presence checks as ValidateAdd to the update model and also
        /// returns every error key found.
        /// </summary>
        private List<string> ValidateUpdate(UpdateCustomFieldValueModel model)
        {
            var valid = new List<string>();

            if (string.IsNullOrEmpty(model.CustomFieldValueId))
            {
                valid.Add(ErrorKeys.CustomFieldValueIdRequired);
            }
            if (string.IsNullOrEmpty(model.CustomFieldId))
            {
                valid.Add(ErrorKeys.CustomFieldValue_CustomFieldIdRequired);
            }
            if (string.IsNullOrEmpty(model.EntityId))
            {
                valid.Add(ErrorKeys.CustomFieldValueEntityIdRequired);
            }

            return valid;
        }
    }
}
