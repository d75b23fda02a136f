using Microsoft.Extensions.DependencyInjection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.DataImporters.Demo;
using PelveTix.Base.Core.Services.Person;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Jobs;
using PelveTix.Base.Server.Jobs.DemoTestData;
using PelveTix.Shared.Core.Models.BasePerson;
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Tests.BaseServer.Start;
using Xunit;

namespace PelveTix.Tests.BaseServer.Admin;

/// <summary>
/// Through the started program: the system configuration editors, tenant
/// migration of persons and its snapshots, the demo and test data jobs, anonymization and auth sync.
/// Jobs are created as Hangfire's activator creates them, from the program's container.
/// </summary>
public class TenantAdministrationTests(StartedProgram program) : IClassFixture<StartedProgram>
{
    private const string DemoTenant = "DEMO_PelveTix_Tenant_DemoCompany";
    private static readonly string TestTenant = TenantDefinitions.GetTestTenant().TenantId;

    private static BasePersonAddModel Person(string name) =>
        new() { DisplayName = name, FirstName = name, LastName = "Person", SourceType = DataEntrySourceDefinition.User };

    [Fact]
    public async Task ReopenedEditors_ReadTheValuesADialogSaved()
    {
        using var scope = program.Services.CreateScope();
        // A page keeps its service for its lifetime; each dialog saves through a service of its own.
        var page = scope.ServiceProvider.GetRequiredService<SystemConfigurationWebAppService>();
        SystemConfigurationWebAppService Dialog() => scope.ServiceProvider.GetRequiredService<SystemConfigurationWebAppService>();

        Assert.Empty(Dialog().AddAllowedTenant(new AddOrEditAllowedTenantViewModel { TenantId = "ED_PelveTix_Tenant_Editor", Description = "Editor", IsActive = true }));
        var tenant = page.GetAllowedTenantViewModel("ED_PelveTix_Tenant_Editor");
        tenant.Description = "Editor Ltd";
        Assert.Empty(Dialog().EditAllowedTenant(tenant));
        // The page's own service reads the value that another service instance saved.
        Assert.Equal("Editor Ltd", page.GetAllowedTenantViewModel("ED_PelveTix_Tenant_Editor").Description);

        Assert.Empty(await Dialog().AddAuthSyncCustomFieldAsync(new AddAuthSyncCustomFieldViewModel { CustomFieldId = "Phone", Description = "Work phone" }));
        var field = (await page.GetAuthSyncCustomFieldViewModelAsync("Phone"))!;
        field.Description = "Mobile phone";
        Assert.Empty(await Dialog().EditAuthSyncCustomFieldAsync(field));
        Assert.Equal("Mobile phone", (await page.GetAuthSyncCustomFieldViewModelAsync("Phone"))!.Description);
    }

    [Fact]
    public async Task TenantMigration_PersonsComeBackAfterExportWipeAndImport_AndASnapshotIsDeletedByItsId()
    {
        // A tenant of its own keeps the wipe below from touching other tests' data.
        const string tenantId = "MI_PelveTix_Tenant_Migration";
        using var scope = program.Services.CreateScope();
        var persons = scope.ServiceProvider.GetRequiredService<IBasePersonService>();
        var migration = scope.ServiceProvider.GetRequiredService<TenantMigrationWebAppService>();
        Assert.True((await persons.AddAsync(Person("Ada"), tenantId)).IsValid);
        // Every entity the index offers is exported, so the wipe and import cover all of them.
        var entities = migration.BuildIndexModel(tenantId).Info.AvailableEntities.Select(x => x.Name).ToList();

        var export = migration.ExportTenantData(tenantId, entities).Data;
        // After the wipe the tenant has no persons. The import must restore them from the export
        // alone.
        Assert.Empty(migration.ExterminateTenantData(tenantId).Errors);
        Assert.Empty(await persons.GetListAsync(tenantId));
        Assert.Empty(migration.ImportTenantData(tenantId, export).Errors);
        Assert.Equal("Ada", Assert.Single(await persons.GetListAsync(tenantId)).DisplayName);

        // The snapshot is found again only through the id returned here.
        var saved = migration.SaveData(tenantId, "PelveTix_Auth_User_0001", export, entities, "Before the wipe");
        Assert.Empty(migration.DeleteData(saved.EntityId).Errors);
        Assert.DoesNotContain(migration.BuildIndexModel(tenantId).SavedDatas, x => x.Name == "Before the wipe");
    }

    [Fact]
    public void DemoAndTestDataJobs_RunTheSetupsForTheSeededTenantOfTheirStatusOnly()
    {
        var settings = program.Services.GetRequiredService<AppSettings>().DemoDataInjectionSettings;
        var setups = program.Services.GetRequiredService<ConfigurationItemsContainer>().DemoTestDataSetups;
        var demo = setups.OfType<BaseDemoDoNothingDataSetup>().Single();
        var test = setups.OfType<BaseTestDoNothingDataSetup>().Single();
        // The setups are shared with the running program, so the counters are compared with their
        // values before the jobs run.
        var before = (demo.RestoreDataCounter, demo.InjectDataCounter, test.RestoreDataCounter, test.InjectDataCounter);
        using var scope = program.Services.CreateScope();
        // Jobs get their dependencies from the scope, as Hangfire's activator would give them.
        T Job<T>() => ActivatorUtilities.CreateInstance<T>(scope.ServiceProvider);
        (settings.TaskEnabled, settings.InjectAtStartup) = (true, true);
        // The settings belong to the running program, so they are set back to false even when a
        // job throws.
        try
        {
            Job<DemoDataRestoreJob>().Run(DemoTenant);
            Job<DemoDataSetupJob>().Run(DemoTenant);
            Job<TestDataRestoreJob>().Run(TestTenant);
            Job<TestDataSetupJob>().Run(TestTenant);
            // A demo setup run for the test tenant must not raise any counter; each counter should
            // rise by exactly 1.
            Job<DemoDataSetupJob>().Run(TestTenant);
        }
        finally
        {
            (settings.TaskEnabled, settings.InjectAtStartup) = (false, false);
        }

        Assert.Equal((before.Item1 + 1, before.Item2 + 1, before.Item3 + 1, before.Item4 + 1),
            (demo.RestoreDataCounter, demo.InjectDataCounter, test.RestoreDataCounter, test.InjectDataCounter));
    }

    [Fact]
    public async Task AnonymizingJob_AnonymizesAPersonDeletedLongerAgoThanTheSetting()
    {
        var settings = program.Services.GetRequiredService<AppSettings>().AnonymizeSettings;
        using var scope = program.Services.CreateScope();
        var persons = scope.ServiceProvider.GetRequiredService<IBasePersonService>();
        var old = (await persons.AddAsync(Person("Old"), TestTenant)).EntityId;
        var recent = (await persons.AddAsync(Person("Recent"), TestTenant)).EntityId;
        var storage = scope.ServiceProvider.GetRequiredService<IStorage>();
        // With the setting at 30 days, "Old" (deleted 31 days ago) is past the limit and "Recent"
        // (29 days ago) is not.
        storage.BasePersons.Single(x => x.PersonId == old).DeletedUtc = DateTime.UtcNow.AddDays(-31);
        storage.BasePersons.Single(x => x.PersonId == recent).DeletedUtc = DateTime.UtcNow.AddDays(-29);
        storage.SaveChanges();

        (settings.TaskEnabled, settings.AnonymizeDataWhenDeletedMoreThanTheseDays) = (true, 30);
        try
        {
            ActivatorUtilities.CreateInstance<AnonymizingJob>(scope.ServiceProvider).Run();
        }
        finally
        {
            // Only the task switch is set back. The day limit stays at 30.
            settings.TaskEnabled = false;
        }

        // Ordered by deletion time, "Old" comes first. Its first name is expected as "-" once
        // anonymized.
        var names = scope.ServiceProvider.GetRequiredService<IStorage>().BasePersons
            .Where(x => x.PersonId == old || x.PersonId == recent).OrderBy(x => x.DeletedUtc).Select(x => x.FirstName).ToList();
        Assert.Equal(["-", "Recent"], names);
    }

    [Fact]
    public void AuthSync_BringsTheInMemoryUsersWithTheirAllowedTenantsIntoTheSyncTables()
    {
        using var scope = program.Services.CreateScope();
        var storage = scope.ServiceProvider.GetRequiredService<IStorage>();
        // The allowed tenants are read before the sync so every synced tenant can be checked
        // against them.
        var allowedTenantIds = storage.AllowedTenants.Select(x => x.TenantId).ToList();

        scope.ServiceProvider.GetRequiredService<AuthSyncWebAppService>().RunSyncJob();

        // vpadmin belongs to three tenants; noaccessuser to the test and demo tenants.
        var userTenants = storage.AuthUserTenants.ToList();
        // Display names are sorted so the comparison does not depend on storage order.
        Assert.Equal(new[] { "Base NoAccess User", "Base Super Admin" },
            storage.AuthUsers.Where(x => x.UserId == "PelveTix_Auth_User_0001" || x.UserId == "PelveTix_Auth_User_TEST9996").Select(x => x.DisplayName).OrderBy(x => x));
        Assert.Equal(3, userTenants.Count(x => x.AuthUserId == "PelveTix_Auth_User_0001"));
        Assert.Equal(new[] { DemoTenant, TestTenant }.Order(), userTenants.Where(x => x.AuthUserId == "PelveTix_Auth_User_TEST9996").Select(x => x.AuthTenantId).Order());
        // Every synced user-tenant link points to an allowed tenant.
        Assert.All(userTenants, x => Assert.Contains(x.AuthTenantId, allowedTenantIds));
        Assert.Contains(storage.AuthApplications, x => x.TenantId == TestTenant);
    }
}
