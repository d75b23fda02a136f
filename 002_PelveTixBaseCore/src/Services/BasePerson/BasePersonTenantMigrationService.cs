/*
 * Moves one tenant's BasePerson rows into and out of a tenant migration specification. Import
 * deserialises JSON and rewrites the tenant part of each person id. It then inserts or updates by
 * id within the active tenant and saves once. Export copies non-deleted rows into the
 * specification, Delete removes or soft-deletes them, and GetMigrationEntity counts them.
 * CreateEntity and UpdateEntity share one field mapping, so a field added to the model must be
 * added there too.
 */
using System;
using System.Linq;
using PelveTix.Auth.Contract.SharedInterfaces;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Custom.Core.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models.TenantMigration;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.BasePerson;

public class BasePersonTenantMigrationService(IStorage storage, SharedIdHelper idHelper, IAuthContractJsonConverter jsonConverter, IDateTimeProvider dateTimeProvider) : ITenantMigrationEntityService
{
    private readonly IStorage _storage = storage;
    private readonly SharedIdHelper _idHelper = idHelper;
    private readonly IAuthContractJsonConverter _jsonConverter = jsonConverter;
    private readonly IDateTimeProvider _dateTimeProvider = dateTimeProvider;

    /// <summary>
    /// Name from the id helper, used as the source tag on import messages and in the migration
    /// info.
    /// </summary>
    public string EntityName => _idHelper.GetName<BaseIdDefinition.BasePerson>();

    public TenantMigrationImportResult Import(string activeTenantId, string jsonData)
    {
        var result = new TenantMigrationImportResult();
        try
        {
            result.AddFriendlyMessage("Started importing", EntityName);
            // A null result or a null BasePersons list makes the loop run zero times, so only the
            // start and finish messages are recorded.
            var importData = _jsonConverter.DeserializeObject<TenantMigrationSpecificationBaseModel>(jsonData);
            foreach (var personToImport in importData?.BasePersons ?? [])
            {
                // Adjusted before the lookup, so the match uses the id as stored for the active
                // tenant. The lookup also finds soft-deleted rows, which UpdateEntity revives by
                // clearing DeletedUtc.
                personToImport.PersonId = _idHelper.TryFixTenantIdPart(personToImport.PersonId, activeTenantId);
                var person = _storage.BasePersons.FirstOrDefault(x => x.PersonId == personToImport.PersonId && x.TenantId == activeTenantId);
                if (person == null)
                    _storage.Add(CreateEntity(activeTenantId, personToImport));
                else
                    UpdateEntity(person, personToImport);
            }
            // One save for the whole batch. Any exception, including a failed save, lands in the
            // result instead of propagating, and the Finished message is then skipped.
            _storage.SaveChanges();
            result.AddFriendlyMessage("Finished importing", EntityName);
        }
        catch (Exception ex)
        {
            result.AddException(ex, ex.Message, EntityName);
        }
        return result;
    }

    public void Export(string activeTenantId, TenantMigrationSpecificationBaseModel specification)
    {
        // Replaces any list the specification already held. DeletedUtc is not exported, and Import
        // clears it anyway.
        specification.BasePersons = [.. _storage.BasePersons
            .Where(x => x.TenantId == activeTenantId && x.DeletedUtc == null)
            .Select(x => new TenantMigrationSpecificationBasePerson
            {
                PersonId = x.PersonId,
                FriendlyId = x.FriendlyId,
                ExternalId = x.ExternalId,
                UserId = x.UserId,
                DisplayName = x.DisplayName,
                FirstName = x.FirstName,
                LastName = x.LastName,
                MainPhone = x.MainPhone,
                WorkPhone = x.WorkPhone,
                Email = x.Email,
                OtherEmail = x.OtherEmail,
                SourceType = x.SourceType,
                SyncSourceCreatedUtc = x.SyncSourceCreatedUtc,
                SyncSourceModifiedUtc = x.SyncSourceModifiedUtc,
                SyncSourceDeletedUtc = x.SyncSourceDeletedUtc,
                AnonymizedUtc = x.AnonymizedUtc,
                CreatedUtc = x.CreatedUtc,
                ModifiedUtc = x.ModifiedUtc
            })];
    }

    /// <summary>
    /// Hard delete removes every row of the tenant, including soft-deleted ones. Soft delete stamps
    /// DeletedUtc and ModifiedUtc with one shared time, but only on rows not yet deleted.
    /// Exceptions are swallowed and reported as false.
    /// </summary>
    public bool Delete(string activeTenantId, bool softDelete = false)
    {
        try
        {
            var entities = _storage.BasePersons.Where(x => x.TenantId == activeTenantId).ToList();
            if (softDelete)
            {
                var now = _dateTimeProvider.Now();
                foreach (var entity in entities.Where(x => x.DeletedUtc == null))
                {
                    entity.DeletedUtc = now;
                    entity.ModifiedUtc = now;
                }
            }
            else
            {
                foreach (var entity in entities)
                    _storage.Delete(entity);
            }
            _storage.SaveChanges();
            return true;
        }
        catch
        {
            return false;
        }
    }

    public TenantMigrationEntityInfo GetMigrationEntity(string activeTenantId)
    {
        // Counts only non-deleted rows, the same rows Export would write.
        var count = _storage.BasePersons.Count(x => x.TenantId == activeTenantId && x.DeletedUtc == null);
        return new TenantMigrationEntityInfo
        {
            Name = EntityName,
            Description = "Base persons",
            Count = count
        };
    }

    private static Data.Entities.BasePerson CreateEntity(string tenantId, TenantMigrationSpecificationBasePerson model)
    {
        // The tenant id goes through the constructor; UpdateEntity fills every other field.
        var person = new Data.Entities.BasePerson(tenantId);
        UpdateEntity(person, model);
        return person;
    }

    private static void UpdateEntity(Data.Entities.BasePerson entity, TenantMigrationSpecificationBasePerson model)
    {
        entity.PersonId = model.PersonId;
        entity.FriendlyId = model.FriendlyId;
        entity.ExternalId = model.ExternalId;
        entity.UserId = model.UserId;
        entity.DisplayName = model.DisplayName;
        entity.FirstName = model.FirstName;
        entity.LastName = model.LastName;
        entity.MainPhone = model.MainPhone;
        entity.WorkPhone = model.WorkPhone;
        entity.Email = model.Email;
        entity.OtherEmail = model.OtherEmail;
        entity.SourceType = model.SourceType;
        entity.SyncSourceCreatedUtc = model.SyncSourceCreatedUtc;
        entity.SyncSourceModifiedUtc = model.SyncSourceModifiedUtc;
        entity.SyncSourceDeletedUtc = model.SyncSourceDeletedUtc;
        entity.AnonymizedUtc = model.AnonymizedUtc;
        // Always cleared, so importing a soft-deleted person restores it.
        entity.DeletedUtc = null;
        // Timestamps come from the imported data, not from the clock.
        entity.CreatedUtc = model.CreatedUtc;
        entity.ModifiedUtc = model.ModifiedUtc;
    }
}
