/*
 * Manages seed definitions, each linking display metadata to exactly one stored tenant migration
 * save data record. Reads join every definition to its save data so the save data's name comes
 * back with it, then filter and sort the result. Add and Edit first run the shared Validate, then
 * make sure no other definition already points at the same save data before writing. Delete
 * removes a single row. Every write ends with SaveChanges, and outcomes are reported as
 * ServiceStatus values carrying one of the public error constants.
 */
using System;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.TenantSeed;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.TenantSeed;

public class TenantSeedDefinitionService : ITenantSeedDefinitionService
{
    public const string NameMissingError = "Seed definition name is missing.";
    public const string MigrationSaveDataMissingError = "Tenant Migration save data was not found.";
    public const string DefinitionNotFoundError = "Tenant seed definition was not found.";
    public const string MigrationSaveDataAlreadyUsedError = "Tenant Migration save data is already used by another seed definition.";

    private readonly IStorage _storage;

    public TenantSeedDefinitionService(IStorage storage)
    {
        _storage = storage;
    }

    /// <summary>
    /// Both filters are optional: null skips that condition, so GetAll() with no arguments returns
    /// every definition. Because this is an inner join, a definition whose save data row no longer
    /// exists is left out of the result. Sorting is by SortOrder and then by Name, so entries (1,
    /// "Beta"), (0, "Zeta"), (1, "Alpha") come back as Zeta, Alpha, Beta.
    /// </summary>
    public System.Collections.Generic.List<TenantSeedDefinitionModel> GetAll(bool? activeFlag = null, bool? injectAtStartup = null)
    {
        var query = _storage.TenantSeedDefinitions
            .Join(_storage.TenantMigrationSaveData,
                definition => definition.TenantMigrationSaveDataId,
                migrationData => migrationData.Id,
                (definition, migrationData) => new TenantSeedDefinitionModel
                {
                    Id = definition.Id,
                    Name = definition.Name,
                    Description = definition.Description,
                    ImagePath = definition.ImagePath,
                    TenantMigrationSaveDataId = definition.TenantMigrationSaveDataId,
                    TenantMigrationSaveDataName = migrationData.Name,
                    IsActive = definition.IsActive,
                    InjectAtStartup = definition.InjectAtStartup,
                    SortOrder = definition.SortOrder
                });

        if (activeFlag.HasValue)
        {
            query = query.Where(x => x.IsActive == activeFlag.Value);
        }

        if (injectAtStartup.HasValue)
        {
            query = query.Where(x => x.InjectAtStartup == injectAtStartup.Value);
        }

        return query
            .OrderBy(x => x.SortOrder)
            .ThenBy(x => x.Name)
            .ToList();
    }

    /// <summary>
    /// Loads the full unfiltered list and searches it in memory. Inactive definitions are found
    /// too, but one whose save data is missing is not, and yields null.
    /// </summary>
    public TenantSeedDefinitionModel? GetById(Guid id)
    {
        return GetAll().FirstOrDefault(x => x.Id == id);
    }

    public ServiceStatus Add(AddTenantSeedDefinitionModel model)
    {
        var validation = Validate(model);
        if (!validation.StatusOk)
        {
            return validation;
        }

        // Any existing definition blocks reuse, so each save data record backs at most one
        // definition.
        var usedElsewhere = _storage.TenantSeedDefinitions
            .Any(x => x.TenantMigrationSaveDataId == model.TenantMigrationSaveDataId);

        if (usedElsewhere)
        {
            return new ServiceStatus(new[] { MigrationSaveDataAlreadyUsedError });
        }

        var entity = new Base.Core.Data.Entities.TenantSeedDefinition
        {
            Id = Guid.NewGuid(),
            Name = model.Name!.Trim(),
            Description = model.Description,
            ImagePath = model.ImagePath,
            TenantMigrationSaveDataId = model.TenantMigrationSaveDataId,
            IsActive = model.IsActive,
            InjectAtStartup = model.InjectAtStartup,
            SortOrder = model.SortOrder
        };

        _storage.Add(entity);
        _storage.SaveChanges();

        // The success status carries the generated id as a string.
        return new ServiceStatus(entity.Id.ToString(), true);
    }

    public ServiceStatus Edit(EditTenantSeedDefinitionModel model)
    {
        // Checked before Validate, so a null edit model reports DefinitionNotFoundError rather
        // than NameMissingError.
        if (model == null || model.Id == Guid.Empty)
        {
            return new ServiceStatus(new[] { DefinitionNotFoundError });
        }

        var validation = Validate(model);
        if (!validation.StatusOk)
        {
            return validation;
        }

        var entity = _storage.TenantSeedDefinitions.FirstOrDefault(x => x.Id == model.Id);
        if (entity == null)
        {
            return new ServiceStatus(new[] { DefinitionNotFoundError });
        }

        // The definition being edited is excluded, so saving it again with its own unchanged save
        // data id is allowed.
        var usedElsewhere = _storage.TenantSeedDefinitions
            .Any(x => x.Id != model.Id && x.TenantMigrationSaveDataId == model.TenantMigrationSaveDataId);

        if (usedElsewhere)
        {
            return new ServiceStatus(new[] { MigrationSaveDataAlreadyUsedError });
        }

        entity.Name = model.Name!.Trim();
        entity.Description = model.Description;
        entity.ImagePath = model.ImagePath;
        entity.TenantMigrationSaveDataId = model.TenantMigrationSaveDataId;
        entity.IsActive = model.IsActive;
        entity.InjectAtStartup = model.InjectAtStartup;
        entity.SortOrder = model.SortOrder;
        _storage.SaveChanges();

        return new ServiceStatus(entity.Id.ToString(), true);
    }

    public ServiceStatus Delete(Guid id)
    {
        var entity = _storage.TenantSeedDefinitions.FirstOrDefault(x => x.Id == id);
        if (entity == null)
        {
            return new ServiceStatus(new[] { DefinitionNotFoundError });
        }

        _storage.Delete(entity);
        _storage.SaveChanges();
        return new ServiceStatus(id.ToString(), true);
    }

    /// <summary>
    /// Shared by Add and Edit. It checks only that a name is present and that the referenced save
    /// data exists. Uniqueness is checked by the callers.
    /// </summary>
    private ServiceStatus Validate(AddTenantSeedDefinitionModel model)
    {
        if (model == null || string.IsNullOrWhiteSpace(model.Name))
        {
            return new ServiceStatus(new[] { NameMissingError });
        }

        var exists = _storage.TenantMigrationSaveData.Any(x => x.Id == model.TenantMigrationSaveDataId);
        if (!exists)
        {
            return new ServiceStatus(new[] { MigrationSaveDataMissingError });
        }

        return new ServiceStatus(true);
    }
}
