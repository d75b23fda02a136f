/*
 * Thin pass-through from the admin layer to the tenant seed injection service. It reads a tenant's
 * startup seed definitions, its single startup definition and whether the startup seed should be
 * shown, and it injects a chosen seed definition or skips seeding for that tenant. Each method
 * forwards its arguments unchanged.
 */
using PelveTix.Shared.Core.Models.TenantSeed;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public class TenantSeedInjectionWebAppService
{
    private readonly ITenantSeedInjectionService _injectionService;

    public TenantSeedInjectionWebAppService(ITenantSeedInjectionService injectionService)
    {
        _injectionService = injectionService;
    }

    public List<TenantSeedDefinitionModel> GetStartupDefinitions(string tenantId)
    {
        return _injectionService.GetStartupDefinitions(tenantId);
    }

    public TenantSeedDefinitionModel? GetStartupDefinition(string tenantId)
    {
        return _injectionService.GetStartupDefinition(tenantId);
    }

    public bool ShouldShowStartupSeed(string tenantId)
    {
        return _injectionService.ShouldShowStartupSeed(tenantId);
    }

    public TenantSeedInjectionResult Inject(string tenantId, Guid tenantSeedDefinitionId)
    {
        return _injectionService.Inject(tenantId, tenantSeedDefinitionId);
    }

    public TenantSeedInjectionResult Skip(string tenantId)
    {
        return _injectionService.Skip(tenantId);
    }
}
