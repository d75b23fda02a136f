using System.Net;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.Testing;
using PelveTix.Tests.BaseServer.Start;
using Xunit;

namespace PelveTix.Tests.BaseServer.Admin;

/// <summary>
/// The admin sign-in form of the running program: where a sign-in without a return address
/// lands, and a refused password.
/// </summary>
public class AdminSignInTests(StartedProgram program) : IClassFixture<StartedProgram>
{
    /// <summary>
    /// Redirects are not followed, so the tests can read Location. The client keeps the sign-in
    /// cookie between requests.
    /// </summary>
    private HttpClient Client() => program.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

    private static async Task<HttpResponseMessage> SignIn(HttpClient client, string userName, string password)
    {
        var page = await client.GetStringAsync("/Admin/AccountLocal/Login");
        // The form's antiforgery token comes from the login page. It must be posted with the
        // cookie that same GET set.
        var token = Regex.Match(page, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
        return await client.PostAsync("/Admin/AccountLocal/Login", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["UserName"] = userName, ["Password"] = password, ["ReturnUrl"] = "", ["__RequestVerificationToken"] = token,
        }));
    }

    [Fact]
    public async Task WithoutAReturnAddress_TheUserLandsOnTheAdminStartPage()
    {
        var client = Client();

        var signedIn = await SignIn(client, "vptenantuser", "vptenantuser");

        Assert.Equal(HttpStatusCode.Redirect, signedIn.StatusCode);
        Assert.EndsWith("/Admin/Home", signedIn.Headers.Location!.ToString());
        // Signed in without an active tenant, the start page now asks for one.
        var home = await client.GetAsync("/Admin/Home");
        // The user has no active tenant yet, so the start page sends them to the tenant choice.
        Assert.Contains("ChooseTenantSignedIn", home.Headers.Location!.ToString());
    }

    [Fact]
    public async Task WithoutAnActiveTenant_APageAnswersOnlyTheRedirect_AndTheUserCanSignOut()
    {
        var client = Client();
        await SignIn(client, "vptenantuser", "vptenantuser");

        var home = await client.GetAsync("/Admin/Home");

        Assert.Contains("ChooseTenantSignedIn", home.Headers.Location!.ToString());
        // The redirect carries no page body.
        Assert.Empty(await home.Content.ReadAsStringAsync());
        // Signing out must not itself be redirected to the tenant choice.
        Assert.DoesNotContain("ChooseTenantSignedIn", (await client.GetAsync("/Admin/AccountLocal/Logout")).Headers.Location!.ToString());
        // Signed out, the start page answers OK instead of asking for a tenant.
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/Home")).StatusCode);
    }

    [Fact]
    public async Task AWrongPassword_ShowsTheFormAgainWithTheError_AndSignsNobodyIn()
    {
        var client = Client();

        var refused = await SignIn(client, "vpadmin", "wrong");

        Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
        Assert.Contains("Invalid credentials.", await refused.Content.ReadAsStringAsync());
        // "Sign out" appears only for a signed-in user, so its absence shows the refused password
        // left nobody signed in.
        Assert.DoesNotContain("Sign out", await client.GetStringAsync("/Admin/Home"));
    }
}
