/*
 * Runs one-time seed onboarding for a tenant, driven by three flags on its allowed-tenant row:
 * SeedOnboardingEnabled, SeedOnboardingSkipped and SeedDataInjected. The startup queries offer the
 * definition service's active startup definitions only while onboarding is enabled and neither
 * skipped nor done. Skip sets the skipped flag. Inject takes a per-tenant lock, rechecks the
 * flags, and then validates and imports the chosen definition's migration JSON inside a storage
 * transaction. It marks the tenant as injected in that same transaction.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Services.TenantMigrationServices;
using PelveTix.Shared.Core.Models.TenantSeed;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.TenantSeed;

public class TenantSeedInjectionService : ITenantSeedInjectionService
{
    public const string TenantIdMissingError = "Tenant id is missing.";
    public const string TenantNotFoundError = "The current tenant was not found.";
    public const string SeedNotConfiguredError = "No seed definition is configured for the current tenant.";
    public const string SeedDefinitionNotAllowedError = "The selected seed definition is not allowed for the current tenant.";
    public const string SeedDefinitionNotFoundError = "The selected seed definition was not found.";
    public const string SeedDefinitionInactiveError = "The selected seed definition is not active for startup.";
    public const string MigrationDataMissingError = "The seed definition has no migration data.";
    public const string SeedOnboardingNotEnabledError = "Seed onboarding is not enabled for the current tenant.";
    public const string SeedOnboardingAlreadySkippedError = "Seed onboarding has already been skipped for the current tenant.";

    /// <summary>
    /// Static, so all instances share it. There is one semaphore per tenant id, which serializes
    /// Inject calls for the same tenant within this process while different tenants proceed in
    /// parallel.
    /// </summary>
    private static readonly ConcurrentDictionary<string, SemaphoreSlim> TenantLocks = new();

    private readonly IStorage _storage;
    private readonly ITenantSeedDefinitionService _definitionService;
    private readonly TenantMigrationServiceManager _migrationServiceManager;

    public TenantSeedInjectionService(
        IStorage storage,
        ITenantSeedDefinitionService definitionService,
        TenantMigrationServiceManager migrationServiceManager)
    {
        _storage = storage;
        _definitionService = definitionService;
        _migrationServiceManager = migrationServiceManager;
    }

    public System.Collections.Generic.List<TenantSeedDefinitionModel> GetStartupDefinitions(string tenantId)
    {
        if (string.IsNullOrWhiteSpace(tenantId))
        {
            return new System.Collections.Generic.List<TenantSeedDefinitionModel>();
        }

        var tenant = _storage.AllowedTenants.FirstOrDefault(x => x.TenantId == tenantId);
        // Any of these states means there is nothing to offer, so the caller gets an empty list
        // instead of an error.
        if (tenant == null || !tenant.SeedOnboardingEnabled || tenant.SeedOnboardingSkipped || tenant.SeedDataInjected)
        {
            return new System.Collections.Generic.List<TenantSeedDefinitionModel>();
        }

        // Tenant-level Seed-Onboarding ist aktiv → alle aktiven Startup-Definitionen anbieten.
        return _definitionService.GetAll(activeFlag: true, injectAtStartup: true);
    }

    public TenantSeedDefinitionModel? GetStartupDefinition(string tenantId)
    {
        // The list is ordered by SortOrder and then Name, so this returns the definition with the
        // lowest SortOrder, or null when none is offered.
        return GetStartupDefinitions(tenantId).FirstOrDefault();
    }

    public bool ShouldShowStartupSeed(string tenantId)
    {
        return GetStartupDefinitions(tenantId).Any();
    }

    public TenantSeedInjectionResult Skip(string tenantId)
    {
        if (string.IsNullOrWhiteSpace(tenantId))
        {
            return TenantSeedInjectionResult.Failed(TenantIdMissingError);
        }

        var tenant = _storage.AllowedTenants.FirstOrDefault(x => x.TenantId == tenantId);
        if (tenant == null)
        {
            return TenantSeedInjectionResult.Failed(TenantNotFoundError);
        }

        // Checked first, so a disabled tenant fails here even if it is already injected or
        // skipped.
        if (!tenant.SeedOnboardingEnabled)
        {
            return TenantSeedInjectionResult.Failed(SeedOnboardingNotEnabledError);
        }

        // Repeated calls succeed without writing anything. A tenant that was injected reports
        // AlreadyInjected = true, while one that was previously skipped reports false.
        if (tenant.SeedDataInjected || tenant.SeedOnboardingSkipped)
        {
            return new TenantSeedInjectionResult { Success = true, AlreadyInjected = tenant.SeedDataInjected };
        }

        tenant.SeedOnboardingSkipped = true;
        _storage.SaveChanges();

        return new TenantSeedInjectionResult { Success = true };
    }

    public TenantSeedInjectionResult Inject(string tenantId, Guid tenantSeedDefinitionId)
    {
        if (string.IsNullOrWhiteSpace(tenantId))
        {
            return TenantSeedInjectionResult.Failed(TenantIdMissingError);
        }

        if (tenantSeedDefinitionId == Guid.Empty)
        {
            return TenantSeedInjectionResult.Failed(SeedDefinitionNotFoundError);
        }

        // Wait blocks the calling thread until the tenant's single slot (count 1, max 1) is free.
        // The finally block releases it on every return path, including exceptions.
        var gate = TenantLocks.GetOrAdd(tenantId, _ => new SemaphoreSlim(1, 1));

        gate.Wait();
        try
        {
            return InjectLocked(tenantId, tenantSeedDefinitionId);
        }
        finally
        {
            gate.Release();
        }
    }

    private TenantSeedInjectionResult InjectLocked(string tenantId, Guid tenantSeedDefinitionId)
    {
        // The tenant is read again inside the lock, so a second caller that waited sees
        // SeedDataInjected set by the first and does not import twice.
        var tenant = _storage.AllowedTenants.FirstOrDefault(x => x.TenantId == tenantId);
        if (tenant == null)
        {
            return TenantSeedInjectionResult.Failed(TenantNotFoundError);
        }

        if (!tenant.SeedOnboardingEnabled)
        {
            return TenantSeedInjectionResult.Failed(SeedOnboardingNotEnabledError);
        }

        if (tenant.SeedOnboardingSkipped)
        {
            return TenantSeedInjectionResult.Failed(SeedOnboardingAlreadySkippedError);
        }

        var definition = _definitionService.GetById(tenantSeedDefinitionId);
        if (definition == null)
        {
            return TenantSeedInjectionResult.Failed(SeedDefinitionNotFoundError);
        }

        // These definition checks run before the SeedDataInjected check. An already injected
        // tenant that asks for a now inactive definition therefore gets a failure rather than
        // AlreadyInjected.
        if (!definition.IsActive || !definition.InjectAtStartup)
        {
            return TenantSeedInjectionResult.Failed(SeedDefinitionInactiveError);
        }

        if (tenant.SeedDataInjected)
        {
            // The returned Definition is the one requested, which need not match the tenant's
            // stored TenantSeedDefinitionId.
            return new TenantSeedInjectionResult
            {
                Success = true,
                AlreadyInjected = true,
                Definition = definition
            };
        }

        var migrationSaveData = _storage.TenantMigrationSaveData
            .FirstOrDefault(x => x.Id == definition.TenantMigrationSaveDataId);

        if (migrationSaveData == null || string.IsNullOrWhiteSpace(migrationSaveData.JsonData))
        {
            return TenantSeedInjectionResult.Failed(MigrationDataMissingError);
        }

        using var transaction = _storage.BeginTransaction();
        try
        {
            // Validation runs before Import so that invalid JSON is rejected with its own errors
            // before any import work starts.
            var validation = _migrationServiceManager.Validate(tenantId, migrationSaveData.JsonData!);
            if (!validation.Success)
            {
                transaction.Rollback();
                return TenantSeedInjectionResult.Failed(validation.GetErrors().ToArray());
            }

            var importResult = _migrationServiceManager.GetService().Import(tenantId, migrationSaveData.JsonData!);
            if (!importResult.Success)
            {
                transaction.Rollback();
                return TenantSeedInjectionResult.Failed(importResult.GetErrors().ToArray());
            }

            // These flags are saved before Commit, so they belong to the transaction. A failure or
            // exception before Commit rolls them back, leaving the tenant eligible to try again.
            tenant.SeedDataInjected = true;
            tenant.TenantSeedDefinitionId = tenantSeedDefinitionId;
            _storage.SaveChanges();

            transaction.Commit();

            return new TenantSeedInjectionResult
            {
                Success = true,
                Definition = definition
            };
        }
        catch (Exception ex)
        {
            transaction.Rollback();
            return TenantSeedInjectionResult.Failed(ex.Message);
        }
    }
}
