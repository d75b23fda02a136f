using System.Net;
using System.Security.Claims;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Models.Auth.InMemory;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Shared.Server.Services;
using PelveTix.Shared.Server.Services.Menu;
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

    /// <summary>
    /// Changes the settings read from the files before this start; after it, the next start reads the files again.
    /// </summary>
    public Action<AppSettings>? ChangeSettings { get; init; }

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseEnvironment("Development");
        builder.ConfigureAppConfiguration((_, config) =>
        {
            config.AddInMemoryCollection(new Dictionary<string, string?>
            {
                ["ConnectionStrings:DefaultConnection"] = $"Data Source={Path.Combine(_folder, "base.db")}",
            });
            if (ChangeSettings == null) return;
            var settings = SettingsHelper.GetConfigurationSection(SettingsHelper.AppSettingsKey).Get<AppSettings>()!;
            ChangeSettings(settings);
            AppSettingsHelper.ApplyAppSettings(settings);
        });
    }

    /// <summary>
    /// The anti-forgery token of a form page.
    /// </summary>
    public static string Token(string page) =>
        Regex.Match(page, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;

    /// <summary>
    /// A client, following no redirect, signed in as vpadmin with the test tenant chosen.
    /// </summary>
    public async Task<HttpClient> SignedInWithTenantAsync()
    {
        var client = CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
        var page = await client.GetStringAsync("/Admin/AccountLocal/Login");
        await client.PostAsync("/Admin/AccountLocal/Login", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["UserName"] = "vpadmin", ["Password"] = "vpadmin", ["__RequestVerificationToken"] = Token(page),
        }));
        await client.GetAsync("/Admin/AccountLocal/ChoosedTenantSignedIn?tenantId=TEST_PelveTix_Tenant_TestCompany&tenantName=Test");
        return client;
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        if (ChangeSettings != null) AppSettingsHelper.Clear();
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
    }
}

/// <summary>
/// The program starts, answers its start and sign-in pages, fills the admin menus with links that
/// open, lets an in-memory user (password: the user name) sign in and reach an admin page, lets a visitor register into
/// the default tenant, checks a signed-in user's antiforgery token as that user's, holds an email verification link to the address it went to, and leaves an API's own 404 whole. It keeps its keys in the configured folder, sends
/// its start heartbeat to the monitor, and documents the API actions alone.
/// </summary>
public class StartTests(StartedProgram program) : IClassFixture<StartedProgram>
{
    private HttpClient Client() => program.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

    /// <summary>
    /// Posts the sign-in form as it is first opened, without a return address (password: the user name).
    /// </summary>
    private static async Task<HttpResponseMessage> SignIn(HttpClient client, string userName)
    {
        var page = await client.GetStringAsync("/Admin/AccountLocal/Login");
        return await client.PostAsync("/Admin/AccountLocal/Login", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["UserName"] = userName, ["Password"] = userName, ["__RequestVerificationToken"] = StartedProgram.Token(page),
        }));
    }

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
        // Opened without a return address, the page shows no error before a post.
        Assert.Contains("validation-summary-valid", signIn);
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
    public async Task PublicRegistration_WithOptionalFieldsLeftEmpty_ThenSignInWithoutAReturnAddress_LandsInTheDefaultTenant()
    {
        var client = Client();
        var userName = "registered" + Guid.NewGuid().ToString("N")[..8];

        var form = await client.GetStringAsync("/Admin/AccountLocal/RegisterPublicUser");
        var registered = await client.PostAsync("/Admin/AccountLocal/RegisterPublicUser", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["UserInfo.DisplayName"] = userName, ["UserInfo.FirstName"] = "Registered", ["Username"] = userName,
            ["Password"] = userName, ["ConfirmPassword"] = userName, ["__RequestVerificationToken"] = StartedProgram.Token(form),
        }));
        Assert.EndsWith("/Admin/AccountLocal/Login", registered.Headers.Location!.ToString());

        // A self-registered user is not made a system admin.
        using var scope = program.Services.CreateScope();
        var account = scope.ServiceProvider.GetRequiredService<IAccountWebAppService>().ValidateUserCredentials(userName, userName).Item2;
        Assert.DoesNotContain(account.Claims, x => x.Type == "role" && x.Value == SharedAppConfigDefinition.RoleSystemAdmin.Name);

        Assert.EndsWith("/Admin/Home", (await SignIn(client, userName)).Headers.Location!.ToString());

        // With one tenant the choice is made at once and written to the tenant cookie.
        var chosen = await client.GetAsync((await client.GetAsync("/Admin/Home")).Headers.Location);
        var appSettings = program.Services.GetRequiredService<AppSettings>();
        Assert.Contains(chosen.Headers.GetValues("Set-Cookie"), x => x.StartsWith(
            $"{appSettings.CookiesSettings.Prefix}ActiveTenantId={appSettings.RegisterPublicUserSettings.DefaultUserTenantId};"));
    }

    [Fact]
    public async Task EmailVerification_ALinkToTheEarlierAddress_DoesNotConfirmAChangedOne()
    {
        var client = Client();
        var userName = "verified" + Guid.NewGuid().ToString("N")[..8] + "@example.com";
        var form = await client.GetStringAsync("/Admin/AccountLocal/RegisterPublicUser");
        await client.PostAsync("/Admin/AccountLocal/RegisterPublicUser", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["UserInfo.DisplayName"] = userName, ["UserInfo.FirstName"] = "Verified", ["Username"] = userName,
            ["Password"] = userName, ["ConfirmPassword"] = userName, ["__RequestVerificationToken"] = StartedProgram.Token(form),
        }));

        using var scope = program.Services.CreateScope();
        var verification = ActivatorUtilities.CreateInstance<EmailVerificationService>(scope.ServiceProvider);
        string token = null!;
        Assert.True(verification.Send(userName, "en", x => token = x));

        // The account's address changes from its user name to another one, and it is reset to unconfirmed.
        var account = scope.ServiceProvider.GetRequiredService<IAuthInMemoryAppBaseData>().UsersGetAll().SelectMany(x => x.Accounts).Single(x => x.UserName == userName);
        account.UserClaims.Add(new AddUpdateAuthInMemoryClaimModel { Type = "email", Value = "changed@example.com" });
        Assert.True(verification.Prepare(userName));

        Assert.False(verification.Confirm(token));
        Assert.True(verification.IsUnconfirmed(userName));
    }

    [Fact]
    public async Task AdminMenus_LinkToPagesThatOpen_AndChooseTenantOffersTheUsersTenants()
    {
        // Not the super admin: a tenant choice is remembered, and the sign-in test above expects none for it.
        var client = Client();
        await SignIn(client, "multipletenantuser");
        var choices = await client.GetStringAsync((await client.GetAsync("/Admin/Home")).Headers.Location);
        await client.GetAsync(WebUtility.HtmlDecode(Regex.Match(choices, "href=\"([^\"]*TEST_PelveTix_Tenant_TestCompany[^\"]*)\"").Groups[1].Value));

        using var scope = program.Services.CreateScope();
        var account = scope.ServiceProvider.GetRequiredService<IAccountWebAppService>().ValidateUserCredentials("multipletenantuser", "multipletenantuser").Item2;
        var user = scope.ServiceProvider.GetRequiredService<AccountHelperService>().GetClaimPrincipalForUser(account, "multipletenantuser");
        var menuService = scope.ServiceProvider.GetRequiredService<AdminMenuWebAppService>();
        var links = new List<MenuItem>();
        foreach (var menuIdentifier in new[] { "MAIN", "SYSTEM", "DEVELOPER", "PROFILE" })
        {
            links.AddRange(await menuService.GetMenuAsync(menuIdentifier, user, "TEST_PelveTix_Tenant_TestCompany", "/admin/blazor/"));
        }

        foreach (var link in links.Where(x => x.Label != "Sign out"))
        {
            var page = await client.GetAsync(link.Href);
            Assert.True(page.StatusCode == HttpStatusCode.OK, $"{link.Label} ({link.Href}) answers {page.StatusCode}");
        }
        var tenantChoice = await client.GetStringAsync(links.Single(x => x.Label == "Choose tenant").Href);
        Assert.Equal(user.FindAll("tid").Count(), Regex.Matches(tenantChoice, "ChoosedTenantSignedIn\\?tenantId=").Count);
    }

    [Fact]
    public async Task SignedInUsersAntiforgeryToken_PassesTheCheckOfAComponentPage()
    {
        var client = Client();
        await SignIn(client, "vptenantuser");
        await client.GetAsync((await client.GetAsync("/Admin/Home")).Headers.Location);
        var token = StartedProgram.Token(await client.GetStringAsync("/Admin/TestRoom/CustomFields"));

        var posted = await client.PostAsync("/blazor/templates/pages-empty", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["__RequestVerificationToken"] = token,
        }));

        // Past the token check, the page itself answers: it has no form of that name.
        Assert.Contains("does not specify which form is being submitted", await posted.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task ApiNotFound_ComesBackWhole_WhileAnEmptyNotFoundGetsTheErrorPage()
    {
        var client = Client();

        var apiNotFound = await client.GetAsync("/api/base/BaseSampleApi/999");
        Assert.Equal(HttpStatusCode.NotFound, apiNotFound.StatusCode);
        Assert.Equal("Request is incorrect! Base sample item with id: 999 not found!", await apiNotFound.Content.ReadAsStringAsync());

        var noSuchPage = await client.GetAsync("/api/base/NoSuchApi");
        Assert.Equal(HttpStatusCode.NotFound, noSuchPage.StatusCode);
        Assert.Contains("Page not found", await noSuchPage.Content.ReadAsStringAsync());
    }

    [Fact]
    public void FoundationData_AtStart_StoresTheTenantsThatTheConfigStoreWasHanded()
    {
        using var scope = program.Services.CreateScope();
        var storage = scope.ServiceProvider.GetRequiredService<IStorage>();

        Assert.Contains(storage.AllowedTenants, x => x.TenantId == SharedVPTenantConfigDefinition.TenantId);
    }

    [Fact]
    public async Task BaseApiDocument_ListsTheApiActions_AndNoAdminPageOrForm()
    {
        using var document = JsonDocument.Parse(await Client().GetStringAsync("/swagger/base/swagger.json"));
        var paths = document.RootElement.GetProperty("paths").EnumerateObject().Select(x => x.Name).ToList();

        // The API controllers' own routes: /api/base/... and the e-mail and command message APIs under /api.
        Assert.Contains("/api/base/BaseSampleApi", paths);
        Assert.Contains("/api/SendEmailDirectly", paths);
        Assert.All(paths, x => Assert.StartsWith("/api/", x));
    }

    [Fact]
    public async Task Start_SendsItsHeartbeatToTheMonitor_AndStartsWhenNoMonitorListens()
    {
        var heartbeats = new List<string>();
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.UseUrls("http://127.0.0.1:0");
        await using var monitor = builder.Build();
        monitor.MapPut("/monitoring/heartbeatMessage", async (HttpContext http) => heartbeats.Add(await new StreamReader(http.Request.Body).ReadToEndAsync()));
        await monitor.StartAsync();
        var url = monitor.Urls.First();
        Action<AppSettings> pointAtMonitor = x =>
        {
            x.MonitorSettings.EndpointUrl = url;
            x.MonitorSettings.TimeoutInSeconds = 5;
        };

        using (var started = new StartedProgram { ChangeSettings = pointAtMonitor })
        {
            _ = started.Services;
        }
        Assert.Contains(heartbeats, x => x.Contains("Startup Heartbeat Thread!"));

        await monitor.StopAsync();
        using var withoutMonitor = new StartedProgram { ChangeSettings = pointAtMonitor };
        var home = await withoutMonitor.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false }).GetAsync("/");
        Assert.Equal(HttpStatusCode.Redirect, home.StatusCode);
    }

    [Fact]
    public async Task DataProtectionKeys_AreWrittenToTheConfiguredFolder()
    {
        var keys = Directory.CreateTempSubdirectory("pelvetix-keys-").FullName;
        try
        {
            using (var started = new StartedProgram { ChangeSettings = x => x.DataProtectionSettings.FileSystemDirectoryPath = keys })
            {
                // The sign-in form's anti-forgery token is the first thing protected.
                await started.CreateClient().GetStringAsync("/Admin/AccountLocal/Login");
            }

            Assert.Single(Directory.GetFiles(keys, "key-*.xml"));
        }
        finally
        {
            Directory.Delete(keys, true);
        }
    }
}
