/*
 * Seeds field keys for export templates. For each allowed tenant, each registered export template
 * entity service and each of that service's static properties, it adds one field key of type
 * ExportTemplatePropertyPath. The key is named after the property's Id and tagged with the name of
 * the service's custom field entity. Nothing is added when no export service is registered.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Base.Core.Services.FieldKey;
using PelveTix.Shared.Core.Data.Foundation;
using PelveTix.Shared.Core.Models.FieldKey;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Services.ExportTemplate;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Core.Data.DataImporters.Foundation;

public class BaseFoundationFieldKeysDataInjector : IFoundationDataInjector
{
    public string GetModuleName()
    {
        return "Base";
    }

    public string GetName()
    {
        // Uses reflection to return the declaring type's name, here
        // BaseFoundationFieldKeysDataInjector.
        return System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!.Name;
    }

    public double GetSortOrder()
    {
        // Ordering value among the foundation injectors; the in-memory injector of this module
        // returns 6.
        return 5;
    }

    public void Inject(IServiceProvider serviceProvider,
        IConfigEntities configEntities, ILogger logger, DateTime baselineDate)
    {
        var exportServices = serviceProvider.GetServices<IExportTemplateEntityService>();
        if (exportServices.Any())
        {
            var fieldKeyService = serviceProvider.GetService<IFieldKeyService>();
            var allowedTenantService = serviceProvider.GetService<IAllowedTenantService>();
            var customFieldEntityService = serviceProvider.GetService<ICustomFieldEntityService>();

            var tenantIds = allowedTenantService!.GetAll(true);
            foreach (var tenant in tenantIds)
            {
                foreach (var service in exportServices)
                {
                    // The entity lookup is repeated for every tenant, and when it finds nothing
                    // EntitySourceName stays null. Example: 2 tenants and 3 services with 4 static
                    // properties each give 24 adds.
                    var customFields = customFieldEntityService!.GetById(service.CustomFieldEntityId);
                    var entitySourceName = customFields?.Name;

                    foreach (var item in service.GetStaticProperties())
                    {
                        var fieldKey = new FieldKeyAddModel
                        {
                            ReferenceSourceId = null,
                            FieldKeyType = FieldKeyType.ExportTemplatePropertyPath,
                            EntitySourceName = entitySourceName,
                            FieldKeyName = item.Id,
                            TenantId = tenant.TenantId
                        };

                        // Inject is synchronous, so each add is awaited by blocking before the
                        // next one starts.
                        fieldKeyService!.AddAsync(fieldKey, tenant.TenantId).ConfigureAwait(false).GetAwaiter()
                            .GetResult();
                    }
                }
            }
        }
    }
}
