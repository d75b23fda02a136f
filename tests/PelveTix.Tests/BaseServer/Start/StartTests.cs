using System.Net;
using System.Security.Claims;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Base.Server;
using Xunit;

// The program keeps its settings in static state: test classes that start it must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelveTix.Tests.BaseServer.Start;

/// <summary>
/// The real program (Program, Startup, BaseStartup) with this machine's settings, on a SQLite file
/// of its own.
/// </summary>
public sealed class StartedProgram : WebApplicationFactory<Program>
{
    private readonly string _folder = Directory.CreateTempSubdirectory("pelvetix-start-").FullName;

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseEnvironment("Development");
        builder.ConfigureAppConfiguration((_, config) => config.AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["ConnectionStrings:DefaultConnection"] = $"Data Source={Path.Combine(_folder, "base.db")}",
        }));
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
    }
}

/// <summary>
/// J01, J02, J03, J04: the program starts, answers its start and sign-in pages, fills the admin menu, and lets an in-memory
/// user (password: the user name) sign in and reach an admin page.
/// </summary>
public class StartTests(StartedProgram program) : IClassFixture<StartedProgram>
{
    private HttpClient Client() => program.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

    [Fact]
    public async Task HomePage_GoesToTheAdminStartPage_AndTheSignInPageAnswers()
    {
        var client = Client();

        var home = await client.GetAsync("/");
        Assert.Equal(HttpStatusCode.Redirect, home.StatusCode);
        Assert.EndsWith("/Admin/Home", home.Headers.Location!.ToString());

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/Home")).StatusCode);
        var signIn = await client.GetStringAsync("/Admin/AccountLocal/Login");
        Assert.Contains("name=\"Password\"", signIn);
    }

    [Fact]
    public async Task InMemoryUser_SignsIn_ChoosesATenant_AndReachesAnAdminPage()
    {
        var client = Client();
        Assert.NotEqual(HttpStatusCode.OK, (await client.GetAsync("/Admin/SystemMenu/Index")).StatusCode);

        var signInPage = await client.GetStringAsync("/Admin/AccountLocal/Login?returnUrl=/Admin/SystemMenu/Index");
        var token = Regex.Match(signInPage, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
        var signedIn = await client.PostAsync("/Admin/AccountLocal/Login", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["UserName"] = "vpadmin", ["Password"] = "vpadmin", ["ReturnUrl"] = "/Admin/SystemMenu/Index", ["__RequestVerificationToken"] = token,
        }));
        Assert.Equal(HttpStatusCode.Redirect, signedIn.StatusCode);

        // The super admin belongs to several tenants: the first admin page asks which one.
        var chooseTenant = await client.GetAsync("/Admin/SystemMenu/Index");
        Assert.Contains("ChooseTenantSignedIn", chooseTenant.Headers.Location!.ToString());
        var choices = await client.GetStringAsync(chooseTenant.Headers.Location);
        var choice = WebUtility.HtmlDecode(Regex.Match(choices, "href=\"([^\"]*TEST_PelveTix_Tenant_TestCompany[^\"]*)\"").Groups[1].Value);
        Assert.Equal(HttpStatusCode.Redirect, (await client.GetAsync(choice)).StatusCode);

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/SystemMenu/Index")).StatusCode);
    }

    [Fact]
    public async Task AdminMainMenu_ShowsTheModulesPages_WithoutThoseBehindAPolicyTheUserLacks()
    {
        using var scope = program.Services.CreateScope();
        var menuService = scope.ServiceProvider.GetRequiredService<AdminMenuWebAppService>();
        var user = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "someone") }, "test"));

        var menu = await menuService.GetMenuAsync("MAIN", user, "TEST_PelveTix_Tenant_TestCompany", "/admin/blazor/");

        Assert.Equal(new[] { "Dashboard", "Persons" }, menu.Select(x => x.Label));
    }

    [Fact]
    public void FoundationData_AtStart_StoresTheTenantsThatTheConfigStoreWasHanded()
    {
        using var scope = program.Services.CreateScope();
        var storage = scope.ServiceProvider.GetRequiredService<IStorage>();

        Assert.Contains(storage.AllowedTenants, x => x.TenantId == SharedVPTenantConfigDefinition.TenantId);
    }
}
