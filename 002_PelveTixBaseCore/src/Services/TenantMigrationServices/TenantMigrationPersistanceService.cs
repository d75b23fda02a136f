/*
 * Stores, lists and deletes saved tenant migration snapshots, each holding export JSON and the
 * entity filter it was made with. SaveData validates its input, stamps a new Guid and the current
 * time, saves right away and returns the new id. DeleteData removes one snapshot by id, and
 * GetSavedData returns all of them.
 */
using System.Linq.Expressions;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.TenantMigration;

namespace PelveTix.Base.Core.Services.TenantMigrationServices;

public class TenantMigrationPersistanceService
{
    public const string TenantIdMissingError = "Tenant id is missing";
    public const string UserIdMissingError = "User id is missing";
    public const string JsonDataMissingError = "Json-data is missing";
    public const string EntityFilterMissingError = "The entity filter is missing";

    private readonly IStorage _storage;
    private readonly IDateTimeProvider _dateTimeProvider;

    public TenantMigrationPersistanceService(IStorage storage, IDateTimeProvider dateTimeProvider)
    {
        _storage = storage;
        _dateTimeProvider = dateTimeProvider;
    }

    public ServerResponse SaveData(string activeTenantId, string activeUserId, string json, string entities, string name)
    {
        // The name is not validated and may be null or empty.
        ServerResponse validationResult = ValidateSaveData(activeTenantId, activeUserId, json, entities);
        // The validation result is returned as it is, so the caller receives every missing-field
        // error at once.
        if (!validationResult.IsValid)
        {
            return validationResult;
        }

        // One timestamp is used for both fields, so a new snapshot has equal created and modified
        // times.
        DateTime utcNow = _dateTimeProvider.Now();

        var data = new TenantMigrationSaveData
        {
            Id = Guid.NewGuid(),
            Name = name,
            SourceTenantId = activeTenantId,
            UserId = activeUserId,
            FilterJson = entities,
            CreatedDateUtc = utcNow,
            ModifiedDateUtc = utcNow,
            JsonData = json
        };
        _storage.Add(data);
        // Saving right after Add means the returned EntityId already refers to a stored row.
        _storage.SaveChanges();

        return new ServerResponse
        {
            EntityId = data.Id.ToString()
        };
    }

    public ServerResponse DeleteData(string id)
    {
        // The given text is read as a Guid and compared as one, so any case or format of the id
        // finds the snapshot; text that is no Guid finds none.
        TenantMigrationSaveData entity = Guid.TryParse(id, out var guid) ? _storage.TenantMigrationSaveData.FirstOrDefault(x => x.Id == guid) : null;
        if (entity == null)
        {
            return ServerResponse.WithError("Entity could not be found, or it might have been deleted");
        }

        _storage.Delete(entity);
        _storage.SaveChanges();
        return new ServerResponse();
    }

    public List<TenantMigrationSaveDataGetModel> GetSavedData()
    {
        // No tenant or user filter is applied, and JsonData is included, so each item carries the
        // full export text. CreatedDateUtc is not mapped.
        return _storage.TenantMigrationSaveData.Select(x => new TenantMigrationSaveDataGetModel
            {
                Id = x.Id.ToString(),
                Name = x.Name,
                UserId = x.UserId,
                SourceTenantId = x.SourceTenantId,
                FilterJson = x.FilterJson,
                JsonData = x.JsonData,
                ModifiedDateUtc = x.ModifiedDateUtc
            })
            .ToList();
    }

    private ServerResponse ValidateSaveData(string activeTenantId, string activeUserId, string json, string entities)
    {
        var result = new ServerResponse();
        // Each check adds its own error and none returns early. With all four values empty the
        // response holds four errors. Whitespace-only text passes, since only null and "" count as
        // missing.
        if (string.IsNullOrEmpty(activeTenantId))
        {
            result.Errors.Add(TenantIdMissingError);
        }

        if (string.IsNullOrEmpty(activeUserId))
        {
            result.Errors.Add(UserIdMissingError);
        }

        if (string.IsNullOrEmpty(json))
        {
            result.Errors.Add(JsonDataMissingError);
        }

        if (string.IsNullOrEmpty(entities))
        {
            result.Errors.Add(EntityFilterMissingError);
        }

        return result;
    }
}
