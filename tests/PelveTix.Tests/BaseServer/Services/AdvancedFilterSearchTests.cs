using Microsoft.Extensions.Logging.Abstractions;
using PelveTix.Base.Core.Services.AdvancedFilter;
using PelveTix.Base.Server.Helpers.AdvancedFilters;
using PelveTix.Shared.Core.Helpers.Search;
using PelveTix.Tests.BaseServer.Admin;
using Xunit;

namespace PelveTix.Tests.BaseServer.Services;

/// <summary>
/// The advanced filter's Lucene query over the indexed ";key=value;" entries of one tenant.
/// </summary>
public class AdvancedFilterSearchTests
{
    private const string Acme = "AC_PelveTix_Tenant_Acme";

    [Fact]
    public void Search_MatchesAlternativesAndExclusions_WithinTheTenantOnly()
    {
        using var db = new AdminDb();
        var folder = Directory.CreateTempSubdirectory("advancedfilter").FullName;
        var settings = new AdvancedFilterSettings { AdvancedFilterIndexFolder = folder };
        // The search service and the index share one settings object, so they use the same index
        // folder.
        var service = new AdvancedFilterService(NullLoggerFactory.Instance, settings, null!, new LuceneCharacterHelper(), new AdvancedFilterLuceneUpdateService(db.NewContext()));
        var index = new AdvancedFilterConfiguration(NullLoggerFactory.Instance, settings, new LuceneCharacterHelper(), service, new AdvancedFilterLuceneUpdateService(db.NewContext()));
        index.CreateIndex();
        // Each person gets a color entry and a name entry in the given tenant.
        void Add(string id, string color, string tenantId) => index.AddDocument(service.GetFilterItemToSendToSearchEngine(id, "Person", null!,
            new List<string> { "Person/Color=" + color, "Person/Name=N" + id }, LuceneEntityType.VP_Template_Mvc, tenantId, parentId: "-"), LuceneEntityType.VP_Template_Mvc);
        Add("P1", "Red", Acme);
        Add("P2", "Blue", Acme);
        Add("P3", "Green", Acme);
        // P4 is Red in another tenant; it must never appear in an Acme search.
        Add("P4", "Red", "BE_PelveTix_Tenant_Beta");
        List<string> Found(string term, bool has) => service.Search(LuceneEntityType.VP_Template_Mvc,
            new List<AdvancedFilterSearchItem> { new() { Term = term, Has = has } }, Acme).Select(x => x.EntityId).OrderBy(x => x).ToList();

        // "|" separates alternatives. P4 also matches Red, so its absence shows the tenant limit.
        Assert.Equal(["P1", "P2"], Found("Person/Color=Red|Blue", true));
        // Has = false returns the tenant's documents that do not match.
        Assert.Equal(["P2", "P3"], Found("Person/Color=Red", false));
        // A trailing "*" matches by prefix.
        Assert.Equal(["P3"], Found("Person/Color=Gr*", true));
        Directory.Delete(folder, true);
    }
}
