/*
 * Admin-side wrapper for tenant data migration. It exports selected entities of the active tenant
 * as indented JSON, validates and then imports JSON, stores, lists and deletes saved exports, and
 * wipes a tenant's data. Results come back as ServerResponse objects carrying error lists. The
 * migration service is fetched from the manager again on each call.
 */
using System.Text.Json;
using PelveTix.Base.Core.Services.TenantMigrationServices;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.TenantMigration;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.TenantMigration;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public class TenantMigrationWebAppService
{
    private readonly TenantMigrationServiceManager _migrationServiceManager;
    private readonly TenantMigrationPersistanceService _tenantMigrationPersistanceService;

    public TenantMigrationWebAppService(
        TenantMigrationServiceManager migrationServiceManager,
        TenantMigrationPersistanceService tenantMigrationPersistanceService)
    {
        _migrationServiceManager = migrationServiceManager;
        _tenantMigrationPersistanceService = tenantMigrationPersistanceService;
    }

    public TenantMigrationModel BuildIndexModel(string activeTenantId)
    {
        var service = _migrationServiceManager.GetService();
        return new TenantMigrationModel
        {
            Info = service.GetInfo(activeTenantId),
            SavedDatas = _tenantMigrationPersistanceService.GetSavedData(),
        };
    }

    public ServerResponse<string> ExportTenantData(string activeTenantId, IEnumerable<string> selectedEntities)
    {
        // A null selection counts as empty, blank names are dropped and duplicates removed; for
        // example ["Users", "", "Users"] becomes ["Users"].
        var entityNames = selectedEntities?
            .Where(x => !string.IsNullOrWhiteSpace(x))
            .Distinct()
            .ToList()
            ?? [];
        // An empty selection returns an error without calling the export.
        if (!entityNames.Any())
        {
            return new ServerResponse<string>
            {
                Errors = ["No entities was selected!"]
            };
        }
        var filter = new TenantMigrationExportFilter();
        filter.SelectedEntityNames.AddRange(entityNames);

        var service = _migrationServiceManager.GetService();
        // The raw export is pretty-printed; text that is not valid JSON comes back unchanged.
        var json = service.Export(activeTenantId, filter);
        return new ServerResponse<string>
        {
            Data = FormatJson(json)
        };
    }

    public ServerResponse<TenantMigrationBaseResult> ImportTenantData(string activeTenantId, string jsonData)
    {
        if (string.IsNullOrWhiteSpace(jsonData))
        {
            return new ServerResponse<TenantMigrationBaseResult>
            {
                Errors = ["The import failed because no data was provided"]
            };
        }
        // The manager validates before the import runs; on failure the response carries both the
        // errors and the validation result, and nothing is imported.
        var validationResult = _migrationServiceManager.Validate(activeTenantId, jsonData);
        if (!validationResult.Success)
        {
            return new ServerResponse<TenantMigrationBaseResult>
            {
                Errors = validationResult.GetErrors().ToList(),
                Data = validationResult,
            };
        }
        var service = _migrationServiceManager.GetService();
        // Errors are copied from the import result, and the result is returned in either case.
        var importResult = service.Import(activeTenantId, jsonData);
        return new ServerResponse<TenantMigrationBaseResult>
        {
            Errors = importResult.GetErrors().ToList(),
            Data = importResult,
        };
    }

    public ServerResponse SaveData(string activeTenantId, string activeUserId, string json, IEnumerable<string> selectedEntities, string name)
    {
        // Entity names are stored as one comma-joined string, e.g. Users and Roles become
        // "Users,Roles"; a null selection gives an empty string.
        var entitiesName = String.Join(",", selectedEntities ?? []);
        return _tenantMigrationPersistanceService.SaveData(activeTenantId, activeUserId, json, entitiesName, name);
    }

    public ServerResponse DeleteData(string id)
    {
        return _tenantMigrationPersistanceService.DeleteData(id);
    }

    public ServerResponse ExterminateTenantData(string activeTenantId)
    {
        if (string.IsNullOrWhiteSpace(activeTenantId))
        {
            return ServerResponse.WithError("Invalid tenant ID.");
        }
        // Any exception from the extermination is caught and its message returned as an error
        // instead of being thrown to the caller.
        try
        {
            var service = _migrationServiceManager.GetService();
            service.Exterminate(activeTenantId);
            return new ServerResponse();
        }
        catch (Exception ex)
        {
            return ServerResponse.WithError("An error occurred while exterminating tenant data. Error: " + ex.Message);
        }
    }

    public List<TenantMigrationSaveDataGetModel> GetSavedData()
    {
        return _tenantMigrationPersistanceService.GetSavedData();
    }

    public string FormatJson(string value)
    {
        return FormatJsonValue(value);
    }

    /// <summary>
    /// Parses and re-serializes with indentation. Blank input is returned as is, and input that
    /// fails to parse is returned unchanged because the catch swallows the error.
    /// </summary>
    private static string FormatJsonValue(string value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return value;
        }
        try
        {
            using var document = JsonDocument.Parse(value);
            return JsonSerializer.Serialize(document.RootElement, new JsonSerializerOptions
            {
                WriteIndented = true,
            });
        }
        catch
        {
            return value;
        }
    }
}
