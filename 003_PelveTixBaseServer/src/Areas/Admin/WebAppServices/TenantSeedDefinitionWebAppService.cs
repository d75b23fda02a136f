/*
 * Passes tenant seed definition requests through to the definition service and turns each add,
 * edit or delete status into a ServerResponse. It also lists the saved tenant migration data by
 * way of TenantMigrationWebAppService.
 */
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.TenantMigration;
using PelveTix.Shared.Core.Models.TenantSeed;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public class TenantSeedDefinitionWebAppService
{
    private readonly ITenantSeedDefinitionService _definitionService;
    private readonly TenantMigrationWebAppService _tenantMigrationWebAppService;

    public TenantSeedDefinitionWebAppService(
        ITenantSeedDefinitionService definitionService,
        TenantMigrationWebAppService tenantMigrationWebAppService)
    {
        _definitionService = definitionService;
        _tenantMigrationWebAppService = tenantMigrationWebAppService;
    }

    public List<TenantSeedDefinitionModel> GetDefinitions()
    {
        return _definitionService.GetAll();
    }

    public TenantSeedDefinitionModel? GetDefinition(Guid id)
    {
        return _definitionService.GetById(id);
    }

    public List<TenantMigrationSaveDataGetModel> GetMigrationSaveData()
    {
        return _tenantMigrationWebAppService.GetSavedData();
    }

    public ServerResponse Add(AddTenantSeedDefinitionModel model)
    {
        return ToServerResponse(_definitionService.Add(model));
    }

    public ServerResponse Edit(EditTenantSeedDefinitionModel model)
    {
        return ToServerResponse(_definitionService.Edit(model));
    }

    public ServerResponse Delete(Guid id)
    {
        return ToServerResponse(_definitionService.Delete(id));
    }

    /// <summary>
    /// Only the entity id and the friendly error messages are carried over from the status; other
    /// status data is dropped.
    /// </summary>
    private static ServerResponse ToServerResponse(Shared.Core.Models.ServiceStatus status)
    {
        return new ServerResponse
        {
            EntityId = status.EntityId,
            Errors = status.FriendlyErrorMessages,
        };
    }
}
