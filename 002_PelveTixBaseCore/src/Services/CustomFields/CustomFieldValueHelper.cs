/*
 * Writes the custom field values attached to one entity, for adds, updates and deletes. Each
 * synchronous method blocks on its async counterpart. UpdateValuesForEntity and its async form
 * pick, by CrudMode, between the merge in AddUpdateWithDeleteAsync and the removal in
 * DeleteFieldValuesAsync. None of these methods calls SaveChanges, so changes stay pending in the
 * storage resolved for the transaction handler until the caller saves them. TimeSpanValue strings
 * go through TimeSpan.Parse, which throws on text it cannot read.
 */
using Microsoft.EntityFrameworkCore;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Core.Services.CustomFields;

public class CustomFieldValueHelper : ICustomFieldValueHelper
{
    private readonly IStorage _storage;

    public CustomFieldValueHelper(IStorage storage)
    {
        _storage = storage;
    }

    public void AddValuesForEntity(List<AddCustomFieldValueModel> values, string entityId, string tenantId,
        IDbTransactionHandler? dbTransactionHandler = null)
    {
        // Blocks until the async version completes; GetAwaiter().GetResult() rethrows its
        // exception as is, not wrapped in an AggregateException.
        AddValuesForEntityAsync(values, entityId, tenantId, dbTransactionHandler).ConfigureAwait(false).GetAwaiter()
            .GetResult();
    }

    public async Task AddValuesForEntityAsync(List<AddCustomFieldValueModel> values, string entityId, string tenantId, IDbTransactionHandler? dbTransactionHandler = null, CancellationToken cancellationToken = default)
    {
        // A null list returns at once; an empty list simply adds nothing.
        if (values == null) return;

        var storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);

        foreach (var value in values)
        {
            // Every value becomes a new row. Stored rows for the entity are not looked up here,
            // unlike AddUpdateWithDeleteAsync.
            var entry = new CustomFieldValue(tenantId)
            {
                EntityId = entityId,
                CustomFieldId = value.CustomFieldId,
                DateTimeValue = value.DateTimeValue,
                DataType = value.DataType,
                StringValue = value.StringValue,
                TimeSpanValue = value.TimeSpanValue == null ? null : TimeSpan.Parse(value.TimeSpanValue),
                IntValue = value.IntValue,
                BoolValue = value.BoolValue,
                // A value without an id gets a new one, as the insert in AddUpdateWithDeleteAsync does.
                CustomFieldValueId = string.IsNullOrEmpty(value.CustomFieldValueId) ? Guid.NewGuid().ToString() : value.CustomFieldValueId,
                DecimalValue = value.DecimalValue,
                Encrypted = value.Encrypted
            };

            await storage.AddAsync(entry,cancellationToken);
        }
    }

    public void UpdateValuesForEntity(List<AddCustomFieldValueModel> values, CrudMode mode, string entityId, string tenantId,
        IDbTransactionHandler? dbTransactionHandler = null)
    {
        // Any other CrudMode matches neither branch, and nothing is written.
        if (mode == CrudMode.Add || mode == CrudMode.Update)
        {
            AddUpdateWithDelete(values, mode, entityId, tenantId, dbTransactionHandler);
        }
        else if (mode == CrudMode.Delete)
        {
            DeleteFieldValues(values, entityId, tenantId, dbTransactionHandler);
        }
    }

    public async Task UpdateValuesForEntityAsync(List<AddCustomFieldValueModel> values, CrudMode mode, string entityId, string tenantId,
        IDbTransactionHandler? dbTransactionHandler = null, CancellationToken cancellationToken = default)
    {
        if (mode == CrudMode.Add || mode == CrudMode.Update)
        {
            await AddUpdateWithDeleteAsync(values, mode, entityId, tenantId, dbTransactionHandler, cancellationToken);
        }
        else if (mode == CrudMode.Delete)
        {
            await DeleteFieldValuesAsync(values, entityId, tenantId, dbTransactionHandler, cancellationToken);
        }
    }
    
    public void DeleteFieldValues(List<AddCustomFieldValueModel> values, string entityId, string tenantId,
        IDbTransactionHandler? dbTransactionHandler = null)
    {
        DeleteFieldValuesAsync(values, entityId, tenantId, dbTransactionHandler).ConfigureAwait(false).GetAwaiter()
            .GetResult();
    }
    
    public async Task DeleteFieldValuesAsync(List<AddCustomFieldValueModel> values, string entityId, string tenantId, IDbTransactionHandler? dbTransactionHandler = null, CancellationToken cancellationToken = default)
    {
        var storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);

        // Loads every stored value of the entity, filtered by entity id only, then deletes those
        // whose CustomFieldValueId is in the incoming list. For example, stored ids A, B, C with
        // incoming B give one delete for B. Incoming ids that are not stored are ignored.
        var existingValues = await storage.CustomFieldValues
            .Where(x => x.EntityId == entityId).ToListAsync(cancellationToken);

        foreach (var existingCustomValue in existingValues)
        {
            //delete for the deleted one 
            if (values.Any(x => x.CustomFieldValueId == existingCustomValue.CustomFieldValueId))
            {
                // No DeletedUtc stamp is set here, unlike CustomFieldService.Delete; the row is
                // handed to storage.Delete.
                storage.Delete(existingCustomValue);
            }
        }
    }
    
    public void AddUpdateWithDelete(List<AddCustomFieldValueModel> values, CrudMode mode,string entityId,
        string tenantId, IDbTransactionHandler? dbTransactionHandler = null)
    {
        AddUpdateWithDeleteAsync(values, mode, entityId, tenantId, dbTransactionHandler).ConfigureAwait(false).GetAwaiter()
            .GetResult();
    }

    /// <summary>
    /// Merges incoming values into stored ones by CustomFieldId, not by CustomFieldValueId.
    /// Example: stored fields F1, F2 and incoming F2, F3 give an update of F2 and an insert of F3.
    /// In Add mode F1 is deleted; in Update mode it is kept.
    /// </summary>
    public async Task AddUpdateWithDeleteAsync(List<AddCustomFieldValueModel> values, CrudMode mode, string entityId, string tenantId, IDbTransactionHandler? dbTransactionHandler = null, CancellationToken cancellationToken = default)
    {
        //edit/remove
        var updatedIds = new List<string>();
        var storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);

        var existingValues = await storage.CustomFieldValues
            .Where(x => x.EntityId == entityId).ToListAsync(cancellationToken);

        foreach (var existingValue in existingValues)
        {
            // If the incoming list holds a CustomFieldId twice and a stored row exists for it,
            // only the first entry is applied. The second is skipped by the insert loop because
            // the id is already in updatedIds.
            var value = values.FirstOrDefault(x => x.CustomFieldId == existingValue.CustomFieldId);
            if (value != null)
            {
                //update
                existingValue.DateTimeValue = value.DateTimeValue;
                existingValue.DataType = value.DataType;
                existingValue.StringValue = value.StringValue;
                existingValue.TimeSpanValue = value.TimeSpanValue == null ? null : TimeSpan.Parse(value.TimeSpanValue);
                existingValue.IntValue = value.IntValue;
                existingValue.BoolValue = value.BoolValue;
                existingValue.DecimalValue = value.DecimalValue;
                // Encrypted and CustomFieldValueId are not copied above, so an updated row keeps
                // its stored values for both.
                updatedIds.Add(existingValue.CustomFieldId);
            }
            else if (mode == CrudMode.Add)
            {
                //delete for items that did not come for update!
                storage.Delete(existingValue);
            }
        }

        //now add nes one
        foreach (var value in values)
        {
            // Each unmatched value becomes a new row with a fresh Guid id. Any incoming
            // CustomFieldValueId is not used here, unlike AddValuesForEntityAsync.
            if (!updatedIds.Contains(value.CustomFieldId))
            {
                //insert
                var entry = new CustomFieldValue(tenantId)
                {
                    EntityId = entityId,
                    CustomFieldId = value.CustomFieldId,
                    DateTimeValue = value.DateTimeValue,
                    DataType = value.DataType,
                    StringValue = value.StringValue,
                    TimeSpanValue = value.TimeSpanValue == null ? null : TimeSpan.Parse(value.TimeSpanValue),
                    IntValue = value.IntValue,
                    BoolValue = value.BoolValue,
                    CustomFieldValueId = Guid.NewGuid().ToString(),
                    DecimalValue = value.DecimalValue,
                    Encrypted = value.Encrypted
                };
                
                await storage.AddAsync(entry, cancellationToken);
            }
        }
    }
}
