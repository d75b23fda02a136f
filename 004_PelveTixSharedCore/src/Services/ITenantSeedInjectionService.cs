using System;
using System.Collections.Generic;
using PelveTix.Shared.Core.Models.TenantSeed;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Offers a tenant its startup seed definitions and injects or skips the chosen one.
    /// </summary>
    public interface ITenantSeedInjectionService
    {
        List<TenantSeedDefinitionModel> GetStartupDefinitions(string tenantId);
        TenantSeedDefinitionModel? GetStartupDefinition(string tenantId);
        bool ShouldShowStartupSeed(string tenantId);
        TenantSeedInjectionResult Skip(string tenantId);
        TenantSeedInjectionResult Inject(string tenantId, Guid tenantSeedDefinitionId);
    }
}
