/*
 * Chooses the migration service to run and does a first structural check of migration JSON.
 * GetService puts the registered services in execution order through a shared helper and returns
 * the one that helper ranks highest. Validate collects errors in a result instead of throwing.
 */
using PelveTix.Auth.Contract.SharedInterfaces;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Models.TenantMigration;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.TenantMigrationServices;

public class TenantMigrationServiceManager
{
    private IEnumerable<ITenantMigrationService> _migrationServices;
    private IAuthContractJsonConverter _jsonConverter;

    public TenantMigrationServiceManager(IEnumerable<ITenantMigrationService> migrationServices, IAuthContractJsonConverter jsonConverter)
    {
        _migrationServices = migrationServices;
        _jsonConverter = jsonConverter;
    }
        
    public ITenantMigrationService GetService()
    {
        var executionOrder = _migrationServices.ToList().GetItemsInExecutionOrder().ToList();
        var service = executionOrder.GetItemInHighestOrder();
        return service;
    }

    public TenantMigrationValidationResult Validate(string activeTenantId, string jsonData)
    {
        var result = new TenantMigrationValidationResult();
        try
        {
            // Only the shared base fields are read here; module-specific sections of the JSON are
            // ignored. Text that cannot be parsed throws and is recorded by the catch below.
            var baseModel = _jsonConverter.DeserializeObject<TenantMigrationSpecificationBaseModel>(jsonData);
            if (baseModel == null)
            {
                result.AddError("Migration base model is empty!");
                // The method returns early because the checks that follow would dereference the
                // null model.
                return result;
            }
            if (string.IsNullOrEmpty(baseModel.Version))
            {
                result.AddError("Migration base model with version is empty!");
            }

            // DateTime.MinValue is the default of DateTime, so a timestamp that was never set ends
            // up here and is reported.
            if (baseModel.GeneratedTimeStamp == DateTime.MinValue)
            {
                result.AddError("Migration base model with timestamp is not defined!");
            }
        }
        catch (Exception e)
        {
            result.AddException(e);
        }

        return result;
    }
}
