/*
 * Moves one tenant's custom field values in and out of tenant migrations. Values are cleared
 * either by stamping DeletedUtc or by removing the rows, and live values are counted for
 * reporting. For export, each entity model is filled with the stored values of its entity type's
 * custom fields. On import, such models are written back through the custom field value service,
 * which updates the values whose id already exists and adds the rest. Export and import read
 * through a context from the db factory rather than the injected storage.
 */
using Microsoft.EntityFrameworkCore;
using PelveTix.Auth.Contract.SharedInterfaces;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Custom.Core.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Models.TenantMigration;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Core.Services.CustomFields;

public class CustomFieldValueTenantMigrationService : ICustomFieldValueTenantMigrationService
{
    private IStorage _storage;
    private SharedIdHelper _idHelper;
    private IAuthContractJsonConverter _jsonConverter;
    private ICustomFieldValueService _customFieldValueService;
    private IBaseDbFactory _baseDbFactory;
    private IDateTimeProvider _dateTimeProvider;

    public CustomFieldValueTenantMigrationService(IStorage storage,
        SharedIdHelper sharedIdHelper,
        IAuthContractJsonConverter jsonConverter,
        ICustomFieldValueService customFieldValueService,
        IBaseDbFactory dbFactory, 
        IDateTimeProvider dateTimeProvider)
    {
        _storage = storage;
        _idHelper = sharedIdHelper;
        _jsonConverter = jsonConverter;
        _customFieldValueService = customFieldValueService;
        _baseDbFactory = dbFactory;
        _dateTimeProvider = dateTimeProvider;
    }
    
    /// <summary>
    /// The name comes from the id helper for the custom field value id definition and labels every
    /// message in Import.
    /// </summary>
    public string EntityName => _idHelper.GetName<BaseIdDefinition.CustomFieldValue>();

    /// <summary>
    /// Returns true when deletion finishes and false when any exception escapes either path;
    /// nothing is rethrown.
    /// </summary>
    public bool Delete(string activeTenantId, bool softDelete = false)
    {
        try
        {
            if (softDelete)
            {
                // Only values that are not yet soft-deleted are stamped, so an earlier DeletedUtc
                // is kept. SaveChanges runs only when at least one row changed.
                var models = _storage.CustomFieldValues.Where(x => x.TenantId == activeTenantId && x.DeletedUtc == null).ToList();

                foreach (var model in models)
                {
                    model.DeletedUtc = _dateTimeProvider.Now();
                }

                if (models.Any())
                {
                    _storage.SaveChanges();
                }
            }
            else
            {
                // ExecuteSqlRaw turns the {0} placeholder into a database parameter, so the tenant
                // id is not spliced into the SQL text.
                var sql = "DELETE FROM [Base].CustomFieldValues WHERE TenantId={0}";
                // The cast needs the storage object to be an EF Core DbContext. A failed cast or
                // SQL error is swallowed here, and the tracked-entity delete below still runs.
                try
                {
                    ((DbContext)_storage).Database.ExecuteSqlRaw(sql, activeTenantId);
                }
                catch
                {
                    // ignored, it would fail if no foreign keys exist or if db doesn't support foreign keys
                }

                // This query has no DeletedUtc filter. Any rows the SQL statement did not remove,
                // soft-deleted ones included, are deleted through storage as a fallback.
                var models = _storage.CustomFieldValues.Where(x => x.TenantId == activeTenantId).ToArray();

                for (int i = 0; i < models.Count(); i++)
                {
                    var model = models[i];
                    _storage.Delete(model);
                }
            
                if (models.Any())
                {
                    _storage.SaveChanges();
                }
            }
            
            return true;
        }
        catch
        {
        }

        return false;
    }

    /// <summary>
    /// Counts only values that are not soft-deleted, so the count can be lower than the number of
    /// rows the hard delete path removes.
    /// </summary>
    public TenantMigrationEntityInfo GetMigrationEntity(string activeTenantId)
    {
        var itemCount = _storage.CustomFieldValues.Count(x=> x.TenantId == activeTenantId && x.DeletedUtc == null);
        return new TenantMigrationEntityInfo()
        {
            Name = EntityName,
            Description = "Custom Field Values",
            Count = itemCount
        };
    }

    /// <summary>
    /// Errors do not propagate: any exception is recorded in the result and ends the import. Calls
    /// already made to the custom field value service before it are not undone here.
    /// </summary>
    public TenantMigrationImportResult Import(string activeTenantId,
        IEnumerable<TenantMigrationCustomFieldValuesEntityModel> entities
        , string customFieldEntityId)
    {
        var result = new TenantMigrationImportResult();
        var entityName = EntityName;

        try
        {
            result.AddFriendlyMessage($"Started importing, customFieldEntityId: "+customFieldEntityId, entityName);

            var dbContext = _baseDbFactory.Create();

            // cfs holds the ids of the tenant's live custom fields for this entity type. It limits
            // both which stored values are loaded and which incoming values are accepted.
            var cfs = dbContext.CustomFields.Where(x => 
                x.TenantId == activeTenantId  &&
                x.DeletedUtc == null &&
                x.CustomFieldEntityId == customFieldEntityId
            ).Select(x => x.CustomFieldId).ToList();
            
            // cfvs is loaded once before the loop, so values added during this import are not in
            // it. Two incoming values that share an id not yet stored are both added.
            var cfvs =  dbContext.CustomFieldValues.Where(x => 
                x.TenantId == activeTenantId  &&
                x.DeletedUtc == null &&
                cfs.Contains(x.CustomFieldId)
            ).ToList();

            foreach (var customFieldValuesEntityModel in entities)
            {
                if (customFieldValuesEntityModel.CustomFieldValues != null)
                {
                    foreach (var customFieldValue in customFieldValuesEntityModel.CustomFieldValues)
                    {
                        bool add = false;

                        // The adjusted field id is written back onto the incoming model. It is
                        // used for the cfs check and for the update or add that follows.
                        customFieldValue.CustomFieldId = _idHelper.TryFixTenantIdPart(customFieldValue.CustomFieldId, activeTenantId);
                    
                        if (!cfs.Any(x => x == customFieldValue.CustomFieldId))
                        {
                            result.AddFriendlyMessage($"Custom Field Id not found:"+customFieldValue.CustomFieldId+", customFieldEntityId: "+customFieldEntityId, entityName);
                            continue;
                        }

                        // A stored id updates the value in place. An empty id, or an id not found
                        // in cfvs, adds a new value, and the incoming CustomFieldValueId is not
                        // passed to Add. For example, stored id "a" leads to Update and unknown id
                        // "b" leads to Add.
                        if (!string.IsNullOrEmpty(customFieldValue.CustomFieldValueId))
                        {
                            if (cfvs.FirstOrDefault(x => x.CustomFieldValueId == customFieldValue.CustomFieldValueId) != null)
                            {
                                // Update
                            
                                _customFieldValueService.Update(new UpdateCustomFieldValueModel()
                                {
                                    CustomFieldId = customFieldValue.CustomFieldId,
                                    CustomFieldValueId = customFieldValue.CustomFieldValueId,
                                    EntityId = customFieldValuesEntityModel.CustomFieldEntityId,
                                    StringValue = customFieldValue.ValueAsString,
                                    DataType = customFieldValue.DataType,
                                    ModifiedUtc = customFieldValue.ModifiedUtc
                                }, activeTenantId);
                            }
                            else
                            {
                                add = true;
                            }
                            
                        }
                        else
                        {
                            add = true;
                        }
                    
                        if (add)
                        {
                            // Add
                            _customFieldValueService.Add(new AddCustomFieldValueModel()
                            {
                                CustomFieldId = customFieldValue.CustomFieldId,
                                EntityId = customFieldValuesEntityModel.CustomFieldEntityId,
                                StringValue = customFieldValue.ValueAsString,
                                DataType = customFieldValue.DataType
                            }, activeTenantId);
                        }
                    }
                }
            }
            
            result.AddFriendlyMessage($"Finished importing, customFieldEntityId: "+customFieldEntityId, entityName);
        }
        catch (Exception e)
        {
            result.AddException(e, e.Message, entityName);
        }

        return result;
    }

    /// <summary>
    /// Fills each entity's CustomFieldValues list in place. It adds one model for each live custom
    /// field of the entity type that has a stored value for that entity, or for every such field
    /// when addEvenIfNotExists is true. Models for fields without a value carry only CustomFieldId.
    /// For example, three fields with values stored for two give two models, or three with the flag
    /// set.
    /// </summary>
    public void Apply(IEnumerable<TenantMigrationCustomFieldValuesEntityModel> entities
        , string customFieldEntityId
        , string tenantId, bool addEvenIfNotExists = false
        )
    {
        var dbContext = _baseDbFactory.Create();
        
        var customFieldIds = dbContext.CustomFields.Where(x => 
            x.TenantId == tenantId  &&
            x.DeletedUtc == null &&
            x.CustomFieldEntityId == customFieldEntityId
            ).Select(x => x.CustomFieldId).ToList();

        var customFieldValues = dbContext.CustomFieldValues.Where(x => 
            x.TenantId == tenantId  &&
            x.DeletedUtc == null &&
            customFieldIds.Contains(x.CustomFieldId)
        ).ToList();
        
        // An entity without CustomFieldEntityId throws, and entities before it have already been
        // filled. CustomFieldValues must be non-null for the Add calls below.
        foreach (var entity in entities)
        {
            if (string.IsNullOrEmpty(entity.CustomFieldEntityId))
            {
                throw new ArgumentException("Entity missing CustomFieldEntityId! Invalid model. Please define entity id.");
            }
            
            foreach (var customFieldId in customFieldIds)
            {
                var model = new TenantMigrationCustomFieldValueEntityModel()
                {
                    CustomFieldId = customFieldId,
                };

                // Matching is by entity id plus field id, and FirstOrDefault takes the first
                // stored value if several match.
                var found = customFieldValues.FirstOrDefault(x =>
                    x.EntityId == entity.CustomFieldEntityId &&
                    x.CustomFieldId == customFieldId
                );
                
                if (found != null)
                {
                    model.CustomFieldValueId = found.CustomFieldValueId;
                    model.DataType = found.DataType;
                    model.ValueAsString = found.StringValue;
                    model.ModifiedUtc = found.ModifiedUtc;
                }
                
                if (addEvenIfNotExists)
                {
                    entity.CustomFieldValues.Add(model);
                }
                else
                {
                    if (!string.IsNullOrEmpty(model.CustomFieldValueId))
                    {
                        entity.CustomFieldValues.Add(model);
                    }
                }
            }
        }
    }
    
    
    
    public class CustomFieldInternalModel
    {
        public string Title { get; set; }
        public string CustomFieldEntityId { get; set; }
        public string CustomFieldEntityName { get; set; }
        public string CustomFieldId { get; set; }
    }

}
