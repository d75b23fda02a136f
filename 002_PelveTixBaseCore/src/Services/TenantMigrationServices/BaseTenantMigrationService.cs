/*
 * Runs tenant migration for the Base module. Export fills one specification with the tenant's
 * in-memory test values and, if the filter allows, their custom field values. It then lets each
 * registered entity service add its own part, serializes the result to JSON and applies the
 * tenant-id replacement. Import reverses this: it replaces the tenant id, deserializes, upserts
 * the test values, passes the replaced JSON to every entity service and finally imports the test
 * values' custom field values. Exterminate and GetInfo go over the same three sources, with the
 * registered services visited in the order the injected sequence yields them.
 */
using System.Reflection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.SharedInterfaces;
using PelveTix.Base.Core.Data.InMemory;
using PelveTix.Base.Core.Data.InMemory.Entities;
using PelveTix.Custom.Core.Definitions;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models.TenantMigration;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.SharedImplementations.AuthContract;

namespace PelveTix.Base.Core.Services.TenantMigrationServices;

public class BaseTenantMigrationService : ITenantMigrationService
{
    private InMemoryStorage _storage;
    private readonly IDateTimeProvider _dateTimeProvider;
    private readonly IEnumerable<ITenantMigrationEntityService> _tenantMigrationServices;
    private readonly SharedIdHelper _idHelper;
    private readonly ICustomFieldValueTenantMigrationService _customFieldValueTenantMigrationService;

    public BaseTenantMigrationService(InMemoryStorage storage, IDateTimeProvider dateTimeProvider, IEnumerable<ITenantMigrationEntityService> tenantMigrationServices, SharedIdHelper idHelper, ICustomFieldValueTenantMigrationService customFieldValueTenantMigrationService)
    {
        _storage = storage;
        _dateTimeProvider = dateTimeProvider;
        _tenantMigrationServices = tenantMigrationServices;
        _idHelper = idHelper;
        _customFieldValueTenantMigrationService = customFieldValueTenantMigrationService;
    }

    public string GetModuleName()
    {
        return "Base";
    }

    public string GetName()
    {
        return MethodBase.GetCurrentMethod().DeclaringType.Name;
    }

    public double GetSortOrder()
    {
        return 1;
    }

    public string Export(string tenantId, TenantMigrationExportFilter tenantMigrationExportFilter)
    {
        var specification = new BaseTenantMigrationSpecification
        {
            Version = TenantMigrationSpecificationVersions.Version_0_1_0,
            GeneratedTimeStamp = _dateTimeProvider.Now()
        };

        // Test values are exported only when the filter names the in-memory test value entity.
        // Their custom field values sit inside this block, so both names must pass for those to be
        // exported.
        if (tenantMigrationExportFilter.CheckExport(_idHelper.GetName<BaseIdDefinition.InMemoryTestValue>()))
        {
            // Rows with DeletedUtc set are left out of the export.
            specification.TestValues = _storage.TestValues
                .Where(x => x.TenantId == tenantId && !x.DeletedUtc.HasValue)
                .Select(x => new TenantMigrationTestValueModel
                {
                    TestValueId = x.TestValueId,
                    Name = x.Name,
                    ShortName = x.ShortName,
                    Description = x.Description,
                    CreatedUtc = x.CreatedUtc,
                    ModifiedUtc = x.ModifiedUtc
                })
                .ToList();

            if (tenantMigrationExportFilter.CheckExport(_customFieldValueTenantMigrationService.EntityName))
            {
                // The models are passed together with the test value custom field entity id. Each
                // model's CustomFieldEntityId was set to its TestValueId by the model's setter.
                _customFieldValueTenantMigrationService.Apply(specification.TestValues,
                    SharedAppConfigDefinition.CustomFieldEntityTestValueDefinition.CustomFieldEntityDefinitionId,
                    tenantId);
            }
        }

        foreach (var service in _tenantMigrationServices)
        {
            if (tenantMigrationExportFilter.CheckExport(service.EntityName))
            {
                // Every service writes into the same specification object, so all of them must run
                // before it is serialized below.
                service.Export(tenantId, specification);
            }
        }

        return SharedTenantMigrationHelper.GetExportJsonReplacement(SerializeSpecificationToJson(specification), tenantId);
    }

    public TenantMigrationImportResult Import(string tenantId, string jsonData)
    {
        var result = new TenantMigrationImportResult();
        // The replacement runs before deserializing, and the replaced text is also what each
        // entity service receives, so all of them see the same tenant ids.
        jsonData = SharedTenantMigrationHelper.GetImportJsonReplacement(jsonData, tenantId);
        var specification = DeserializeJsonToSpecification(jsonData);

        var baseImportResult = ImportTestValues(specification.TestValues, tenantId);
        // ImportTestValues records exceptions as log items instead of throwing, so the entity
        // services still run after a failed test value import.
        result.AddLogItems(baseImportResult.LogItems);

        foreach (var service in _tenantMigrationServices)
        {
            var serviceResult = service.Import(tenantId, jsonData);
            result.AddLogItems(serviceResult.LogItems);
        }

        // Custom field values are imported last, after the test values have been upserted. The
        // models also carry the ids that ImportTestValues adjusted.
        _customFieldValueTenantMigrationService.Import(tenantId, specification.TestValues,
            SharedAppConfigDefinition.CustomFieldEntityTestValueDefinition.CustomFieldEntityDefinitionId);
        return result;
    }

    public void Exterminate(string tenantId)
    {
        // Deletion follows the same order as import: test values, then each entity service, then
        // custom field values.
        _storage.ClearTestValues(tenantId);

        foreach (var service in _tenantMigrationServices)
        {
            service.Delete(tenantId);
        }

        _customFieldValueTenantMigrationService.Delete(tenantId);
    }

    public TenantMigrationInfo GetInfo(string tenantId)
    {
        var info = new TenantMigrationInfo(tenantId);

        info.AvailableEntities.Add(new TenantMigrationEntityInfo
        {
            Name = _idHelper.GetName<BaseIdDefinition.InMemoryTestValue>(),
            Description = "A test value example only in memory",
            Count = _storage.TestValues.Count(c => c.TenantId == tenantId)
        });

        foreach (var service in _tenantMigrationServices)
        {
            info.AvailableEntities.Add(service.GetMigrationEntity(tenantId));
        }
        // The custom field entry is added after all the service entries, so it always comes last
        // in the list.
        info.AvailableEntities.Add(_customFieldValueTenantMigrationService.GetMigrationEntity(tenantId));

        return info;
    }

    public string SerializeSpecificationToJson(BaseTenantMigrationSpecification specification)
    {
        // Each call builds a new converter, so no converter state is kept between serialization
        // and deserialization.
        return AuthContractJsonConverterFactory.Create().SerializeObject(specification);
    }

    public BaseTenantMigrationSpecification DeserializeJsonToSpecification(string jsonData)
    {
        return AuthContractJsonConverterFactory.Create().DeserializeObject<BaseTenantMigrationSpecification>(jsonData);
    }

    private TenantMigrationImportResult ImportTestValues(IEnumerable<TenantMigrationTestValueModel> models, string tenantId)
    {
        var importResult = new TenantMigrationImportResult();
        var moduleName = _idHelper.GetName<BaseIdDefinition.InMemoryTestValue>();
        try
        {
            importResult.AddFriendlyMessage("Started importing", moduleName);
            foreach (var model in models)
            {
                // The model's id is adjusted in place before the lookup. Both the match and any
                // new row use the adjusted id, and its setter also updates CustomFieldEntityId for
                // the later custom field import.
                model.TestValueId = _idHelper.TryFixTenantIdPart(model.TestValueId, tenantId);
                InMemoryTestValue entity = _storage.TestValues.FirstOrDefault(c => c.TestValueId == model.TestValueId && c.TenantId == tenantId);
                // For an existing row only the name, description, short name and ModifiedUtc are
                // overwritten. CreatedUtc and DeletedUtc stay as they were, so a soft-deleted row
                // remains deleted.
                if (entity != null)
                {
                    entity.Name = model.Name;
                    entity.Description = model.Description;
                    entity.ShortName = model.ShortName;
                    entity.ModifiedUtc = model.ModifiedUtc;
                }
                else
                {
                    var newEntity = new InMemoryTestValue(tenantId)
                    {
                        TestValueId = model.TestValueId,
                        Name = model.Name,
                        ShortName = model.ShortName,
                        Description = model.Description,
                        CreatedUtc = model.CreatedUtc,
                        ModifiedUtc = model.ModifiedUtc
                    };

                    _storage.Add(newEntity);
                }
            }

            importResult.AddFriendlyMessage("Finished importing", moduleName);
        }
        catch (Exception ex)
        {
            // An exception stops the loop partway, and rows already updated or added stay changed.
            // The error is logged under the test value entity name.
            importResult.AddException(ex, ex.Message, moduleName);
        }
        return importResult;
    }
}
