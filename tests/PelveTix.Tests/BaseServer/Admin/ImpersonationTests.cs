using System.Net;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Tests.BaseServer.Start;
using Xunit;

namespace PelveTix.Tests.BaseServer.Admin;

/// <summary>
/// An administrator impersonates a user of the active tenant and returns through the
/// impersonation cookie; a cookie a visitor writes himself signs nobody in.
/// </summary>
public class ImpersonationTests(StartedProgram program) : IClassFixture<StartedProgram>
{
    /// <summary>
    /// Redirects are not followed, so each response is seen as the program sends it.
    /// </summary>
    private HttpClient Client() => program.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

    [Fact]
    public async Task ReturningFromImpersonation_SignsTheAdministratorBackIn_ButAForgedCookieSignsNobodyIn()
    {
        var visitor = Client();
        var forged = new HttpRequestMessage(HttpMethod.Get, "/Admin/AccountLocal/ImpersonateLoginBack");
        // The cookie name is built from the configured prefix so the forged cookie has the name
        // the program reads.
        forged.Headers.Add("Cookie", program.Services.GetRequiredService<AppSettings>().CookiesSettings.Prefix + "ImpersonateUserName=vpadmin");
        await visitor.SendAsync(forged);
        var visitorHome = await visitor.GetAsync("/Admin/Home");
        // The home page still answers 200 to the visitor, but without a sign-out link, which shows
        // nobody is signed in.
        Assert.Equal(HttpStatusCode.OK, visitorHome.StatusCode);
        Assert.DoesNotContain("Sign out", await visitorHome.Content.ReadAsStringAsync());

        var admin = Client();
        // An impersonated sign-in clears the tenant cookies, so each user picks the test tenant.
        async Task<string> HomeInTheTestTenant()
        {
            await admin.GetAsync("/Admin/AccountLocal/ChoosedTenantSignedIn?tenantId=TEST_PelveTix_Tenant_TestCompany&tenantName=Test%20Company");
            return await admin.GetStringAsync("/Admin/Home");
        }
        var signInPage = await admin.GetStringAsync("/Admin/AccountLocal/Login");
        // The antiforgery token comes from the sign-in page fetched just before.
        await admin.PostAsync("/Admin/AccountLocal/Login", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["UserName"] = "vpadmin", ["Password"] = "vpadmin", ["__RequestVerificationToken"] = StartedProgram.Token(signInPage),
        }));
        Assert.Contains("<span>vpadmin</span>", await HomeInTheTestTenant());

        var candidates = await admin.GetStringAsync("/Admin/Impersonate");
        // The candidate's id is taken from the option whose label starts with "Base NoAccess
        // User".
        var candidateId = Regex.Match(candidates, "<option value=\"([^\"]+)\">Base NoAccess User").Groups[1].Value;
        await admin.PostAsync("/Admin/Impersonate/LogIn", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["candidateSelect"] = candidateId, ["__RequestVerificationToken"] = StartedProgram.Token(candidates),
        }));
        Assert.Contains("<span>noaccessuser</span>", await HomeInTheTestTenant());

        // Returning relies on the impersonation cookie written when impersonation began.
        await admin.GetAsync("/Admin/AccountLocal/ImpersonateLoginBack");
        Assert.Contains("<span>vpadmin</span>", await HomeInTheTestTenant());
    }
}
