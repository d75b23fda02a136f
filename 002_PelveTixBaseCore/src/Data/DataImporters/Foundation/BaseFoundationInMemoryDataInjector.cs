/*
 * Seeds the in-memory test storage with one sample test value for each of three tenants. Two
 * tenant ids come from TenantDefinitions and one is given as a literal id. Seeding runs only while
 * the storage holds no test values, so a repeat run against filled storage adds nothing.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Services;
using PelveTix.Base.Core.Data.InMemory;
using PelveTix.Base.Core.Services.InMemory;
using PelveTix.Shared.Core.Data.Foundation;

namespace PelveTix.Base.Core.Data.DataImporters.Foundation;

public class BaseFoundationInMemoryDataInjector : IFoundationDataInjector
{
    public string GetModuleName()
    {
        return "Base";
    }

    public string GetName()
    {
        return System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!.Name;
    }

    public double GetSortOrder()
    {
        // Sort value 6, one above the field-key injector's 5.
        return 6;
    }

    public void Inject(IServiceProvider serviceProvider,
        IConfigEntities configEntities, ILogger logger, DateTime baselineDate)
    {
        // Values are added through this service, while the storage is read only to decide whether
        // seeding is needed.
        var inMemoryTestValueService = serviceProvider.GetService<InMemoryTestValueService>();

        var inMemoryService = serviceProvider.GetService<InMemoryStorage>()!;
        // Only the first list is checked; InMemoryTestValue2 entries are neither checked nor
        // seeded.
        if (inMemoryService.TestValues.Count == 0)
        {
            // TestValueId is left null on each add model, and the tenant id goes to the model's
            // constructor.
            inMemoryTestValueService!.Add(new InMemoryTestValueAddModel(TenantDefinitions.GetFenteViaTenant().TenantId)
            {
                TestValueId = null,
                Name = "VP Test Value",
                Description = "VP Test Value Description",
                ShortName = "VP Test Value ShortName"
            });

            inMemoryTestValueService!.Add(new InMemoryTestValueAddModel(TenantDefinitions.GetTestTenant().TenantId)
            {
                TestValueId = null,
                Name = "TEST Test Value",
                Description = "TEST Test Value Description",
                ShortName = "TEST Test Value ShortName"
            });
            inMemoryTestValueService!.Add(new InMemoryTestValueAddModel("DEMO_PelveTix_Tenant_DemoCompany")
            {
                TestValueId = null,
                Name = "DEMO Test Value",
                Description = "DEMO Test Value Description",
                ShortName = "DEMO Test Value ShortName"
            });
        }
    }
}
