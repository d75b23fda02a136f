using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Services;
using PelveTix.Base.Core.Services.AdvancedFilter;
using PelveTix.Base.Server.Helpers.AdvancedFilters;
using PelveTix.Base.Server.Helpers.Search;
using PelveTix.Base.Server.Jobs;
using PelveTix.Shared.Core.Helpers.Search;
using PelveTix.Tests.BaseServer.Start;
using Xunit;

namespace PelveTix.Tests.BaseServer.Services;

/// <summary>
/// An entity in the search and advanced filter update queues is written into both indexes
/// by LuceneIndexRebuildJob, its queue rows are marked executed, and /Admin/Search/Search and
/// /Admin/AdvancedFilter/Search find it. The entity type's update services are the test's data
/// source: the Base module indexes no entity type of its own.
/// </summary>
public class SearchIndexQueueTests(StartedProgram program) : IClassFixture<StartedProgram>
{
    private const string Tenant = "TEST_PelveTix_Tenant_TestCompany";

    /// <summary>
    /// Only the test tenant has entity B1. Any other tenant gets an empty id list.
    /// </summary>
    private static bool IsTenant(string tenantId) => tenantId == Tenant;

    /// <summary>
    /// Serves B1 to the full-text index. Its content holds "frog", the word the search below looks
    /// for.
    /// </summary>
    private sealed class BirdSearchSource(ISearchConfiguration index) : ISearchUpdateIndexService
    {
        /// <summary>
        /// Both queue rows name this entity type, so this source answers for them.
        /// </summary>
        public LuceneEntityType Type => LuceneEntityType.VP_Template_Mvc;

        public void Update(string entityId, LuceneCrudType crudType, LuceneEntityType entityType) => index.HandleDocument(
            new SearchItem { EntityId = entityId, EntityName = "Quack", EntityType = "Bird", SearchContent = "A green frog called Quack", TenantId = Tenant }, crudType, entityType);

        public List<string> GetIds(string tenantId) => IsTenant(tenantId) ? ["B1"] : [];
    }

    /// <summary>
    /// Serves B1 to the advanced filter index, with a Bird/Color=Green entry the filter search
    /// matches.
    /// </summary>
    private sealed class BirdFilterSource(IAdvancedFilterConfiguration index, IAdvancedFilterService filter) : IAdvancedFilterUpdateIndexService
    {
        public LuceneEntityType Type => LuceneEntityType.VP_Template_Mvc;

        /// <summary>
        /// The id is an entry of its own: AdvancedFilterConfiguration checks a write by searching for it.
        /// </summary>
        public void Update(string entityId, LuceneCrudType crudType, LuceneEntityType entityType) => index.HandleDocument(
            filter.GetFilterItemToSendToSearchEngine(entityId, "Bird", null!, [entityId, "Bird/Color=Green"], entityType, Tenant, parentId: "-"), crudType, entityType);

        /// <summary>
        /// The same single id as the search source, and only for the test tenant.
        /// </summary>
        public List<string> GetAllActiveIdsInDatabase(string tenantId) => IsTenant(tenantId) ? ["B1"] : [];
    }

    [Fact]
    public async Task AQueuedEntity_IsIndexedByTheJob_AndFoundBySearchAndAdvancedFilter()
    {
        // Both indexes live in a fresh temporary folder, so the run starts from empty indexes. The
        // folder is deleted at the end.
        var folder = Directory.CreateTempSubdirectory("pelvetix-index-").FullName;
        using var app = program.WithWebHostBuilder(builder => builder.ConfigureTestServices(services =>
        {
            // Registered after the program's own services, so resolving a single SearchSettings
            // gives this one.
            services.AddSingleton(new SearchSettings { SearchIndexFolder = Path.Combine(folder, "search") });
            services.AddSingleton(new AdvancedFilterSettings { AdvancedFilterIndexFolder = Path.Combine(folder, "filter") });
            services.AddTransient<ISearchUpdateIndexService, BirdSearchSource>();
            services.AddTransient<IAdvancedFilterUpdateIndexService, BirdFilterSource>();
        }));
        var client = app.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
        using (var scope = app.Services.CreateScope())
        {
            // A queued Add for B1 of the test type. This is what the job reads to know what to
            // index.
            scope.ServiceProvider.GetRequiredService<SearchLuceneUpdateService>().AddIfNotExists(new SearchLuceneUpdateService.AddSaveParam
            {
                EntityId = "B1", EntityType = LuceneEntityType.VP_Template_Mvc, LuceneCrudType = LuceneCrudType.Add,
            });
            scope.ServiceProvider.GetRequiredService<AdvancedFilterLuceneUpdateService>().AddIfNotExists(new AdvancedFilterLuceneUpdateService.AddSaveParam
            {
                EntityId = "B1", EntityType = LuceneEntityType.VP_Template_Mvc, LuceneCrudType = LuceneCrudType.Add,
            });

            // The job runs inside the scope, so the queue services it uses are still alive.
            ActivatorUtilities.CreateInstance<LuceneIndexRebuildJob>(scope.ServiceProvider).Run();
        }

        // Search and advanced filter answer with the tenant's entries only after sign-in and a
        // tenant choice, as the anonymous checks below show.
        var page = await client.GetStringAsync("/Admin/AccountLocal/Login");
        await client.PostAsync("/Admin/AccountLocal/Login", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["UserName"] = "vpadmin", ["Password"] = "vpadmin",
            ["__RequestVerificationToken"] = Regex.Match(page, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value,
        }));
        await client.GetAsync("/Admin/AccountLocal/ChoosedTenantSignedIn?tenantId=" + Tenant + "&tenantName=Test");
        var found = await client.PostAsync("/Admin/Search/Search", new FormUrlEncodedContent(new Dictionary<string, string> { ["search"] = "frog", ["tenantId"] = Tenant }));
        var filtered = await client.PostAsync("/Admin/AdvancedFilter/Search", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["search"] = "Bird/Color=Green", ["entityId"] = ((int)LuceneEntityType.VP_Template_Mvc).ToString(), ["tenantId"] = Tenant,
        }));
        var notFiltered = await client.PostAsync("/Admin/AdvancedFilter/Search", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["search"] = "Bird/Color=Red", ["entityId"] = ((int)LuceneEntityType.VP_Template_Mvc).ToString(), ["tenantId"] = Tenant,
        }));

        Assert.Contains("\"entityId\":\"B1\"", await found.Content.ReadAsStringAsync());
        Assert.Contains("\"entityId\":\"B1\"", await filtered.Content.ReadAsStringAsync());
        // A colour B1 does not have matches nothing, and the answer is an empty JSON array.
        Assert.Equal("[]", await notFiltered.Content.ReadAsStringAsync());
        // Not signed in, neither search answers with the tenant's entries.
        var anonymous = app.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
        Assert.DoesNotContain("B1", await (await anonymous.PostAsync("/Admin/Search/Search", new FormUrlEncodedContent(new Dictionary<string, string> { ["search"] = "frog", ["tenantId"] = Tenant }))).Content.ReadAsStringAsync());
        Assert.DoesNotContain("B1", await (await anonymous.PostAsync("/Admin/AdvancedFilter/Search", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["search"] = "Bird/Color=Green", ["entityId"] = ((int)LuceneEntityType.VP_Template_Mvc).ToString(), ["tenantId"] = Tenant,
        }))).Content.ReadAsStringAsync());
        using (var scope = app.Services.CreateScope())
        {
            var storage = scope.ServiceProvider.GetRequiredService<IStorage>();
            // A set ExecutedUtc marks each queue row as handled by the job.
            Assert.NotNull(storage.SearchLuceneUpdateItems.Single(x => x.EntityId == "B1").ExecutedUtc);
            Assert.NotNull(storage.AdvancedFilterLuceneUpdateItems.Single(x => x.EntityId == "B1").ExecutedUtc);
        }
        Directory.Delete(folder, true);
    }
}
