using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Services.AuthSync;
using PelveTix.Base.Server.Code.GraphQLClients;
using PelveTix.Base.Server.Code.Syncing.Auth;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Tests.BaseServer.Admin;
using Xunit;

namespace PelveTix.Tests.BaseServer.Services;

/// <summary>
/// Through GraphQL: the tenants the auth server's GraphQL API returns for the allowed tenants
/// are saved locally; an answer without data syncs nothing.
/// </summary>
public class GraphQLAuthSyncTests
{
    [Fact]
    public async Task SyncTenants_SavesTheTenantsTheAuthServerReturns()
    {
        var requests = new List<string>();
        // The handler reads this variable on each request, so changing it below changes the next
        // reply.
        var answer = "{\"data\":{\"tenants_sync\":[{\"tenantId\":\"T1\",\"name\":\"Acme\",\"modifiedUtc\":\"2024-01-02T00:00:00\"}]}}";
        var builder = WebApplication.CreateSlimBuilder();
        // Port 0 lets the system pick a free port. The bound address can only be read after
        // StartAsync.
        builder.WebHost.UseUrls("http://127.0.0.1:0");
        await using var server = builder.Build();
        server.MapPost("/graphql", async (HttpContext http) =>
        {
            requests.Add(await new StreamReader(http.Request.Body).ReadToEndAsync());
            return Results.Text(answer, "application/json");
        });
        await server.StartAsync();
        // The addresses feature holds the real port only once the server has started.
        var url = GraphQLClientService.GetGraphQLApiUrl(server.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First());

        using var db = new AdminDb();
        var services = new ServiceCollection().AddLogging()
            .AddTransient<IStorage>(_ => db.NewContext()).AddSingleton<IBaseDbFactory>(db.Factory()).AddTransient<PelveTix.Shared.Core.Helpers.DateTimeProvider.IDateTimeProvider, UtcDateTimeProvider>()
            .AddTransient<AuthUserService>().AddTransient<AuthTenantService>().AddTransient<AuthGroupService>().AddTransient<AuthRoleService>()
            .AddTransient<AuthCustomFieldValueService>().AddTransient<AuthApplicationService>()
            .AddTransient<IGraphQLClientAuthService>(_ => new GraphQLClientAuthService(url, NullLogger.Instance))
            .BuildServiceProvider();
        var sync = ActivatorUtilities.CreateInstance<AuthSyncService>(services);

        Assert.True(sync.SyncTenants(["T1"]));
        // An answer whose data is null makes SyncTenants return false.
        answer = "{\"data\":null}";
        Assert.False(sync.SyncTenants(["T1"]));

        // After both syncs there is exactly one tenant row, so the failed second sync neither
        // duplicated nor removed it.
        Assert.Equal(("T1", "Acme"), db.NewContext().AuthTenants.Select(x => new ValueTuple<string, string>(x.TenantId, x.Name)).Single());
        Assert.Contains("tenants_sync", requests[0]);
        Assert.Contains("T1", requests[0]);
    }
}
