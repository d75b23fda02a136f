using System.Net;
using System.Security.Claims;
using Bunit;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Core.Models.Settings;
using PelveTix.Base.Server.Areas.Admin.Components.Layout.Partials;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Resources.Areas.Admin.Views.Shared;
using PelveTix.Base.Server.StartupConfigures;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Tests.BaseServer.Start;
using Xunit;

namespace PelveTix.Tests.BaseServer.Admin;

/// <summary>
/// Translated labels, the translation settings on the settings pages, and the language
/// the footer's buttons choose, in the running program.
/// </summary>
public class SettingsAndLanguageTests(StartedProgram program) : IClassFixture<StartedProgram>
{
    [Fact]
    public void ALabelWithoutATranslation_ShowsItsKey()
    {
        using var scope = program.Services.CreateScope();
        using var context = new BunitContext();
        context.AddAuthorization();
        // The fallback provider lets the component resolve the program's services that the test
        // context does not register.
        context.Services.AddFallbackServiceProvider(scope.ServiceProvider);

        var footer = context.Render<Footer>();

        // Without a translation for the current culture, the label shows its key "Language".
        Assert.Equal("Language", footer.Find("div.d-flex > span").TextContent);
    }

    [Fact]
    public async Task ATranslationSavedForATenant_IsReadBackThroughThePreview_WhoseModulesNameBase()
    {
        using var scope = program.Services.CreateScope();
        var service = scope.ServiceProvider.GetRequiredService<SettingAdministrationWebAppService>();
        // The service checks the principal's roles. A single "role" claim of "Base Developer" is
        // enough here.
        var developer = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim("role", "Base Developer") }, "test"));
        var name = SharedSettingsDefinition.Translation.Partial.Key;
        var tenantId = SharedVPTenantConfigDefinition.TenantId;

        // The JSON maps a key to its texts by language: "Language" in "sv" is "Språk".
        await service.SaveAsync(developer, name, new SettingAdminEdit { Level = "SDT_TENANT", EntityId = tenantId, Json = "{\"Language\":{\"sv\":\"Språk\"}}" });
        var details = await service.DetailsAsync(developer, name);
        // The preview reads the stored value for module "Base" and this tenant, which is the
        // tenant-level value saved above.
        var preview = service.Preview(details.Database, details.Definition.DataType, new SettingAdminContext { Module = "Base", TenantId = tenantId });

        var translation = Assert.Single(preview.Translations);
        Assert.Equal(("Language", "sv", "Språk"), (translation.Key, translation.Language, translation.Text));
        // The module list offers "Base" with the same value and label.
        Assert.Contains(new SettingAdminChoice("Base", "Base"), await service.ModulesAsync(developer));
    }

    [Fact]
    public async Task TheSvenskaButton_SetsTheCultureCookieAndGoesBack_AndThePageIsThenServedInSwedish()
    {
        // Redirects are not followed, so the redirect and its Set-Cookie header can be read.
        var client = program.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
        var cookieName = StartupConfigureAuthCookieHelper.GetCultureProviderCookieName(program.Services.GetRequiredService<AppSettings>());

        var chosen = await client.PostAsync("/Admin/SetLanguage", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["culture"] = "sv", ["returnUrl"] = "/admin/blazor/settings",
        }));

        Assert.Equal(HttpStatusCode.Redirect, chosen.StatusCode);
        Assert.Equal("/admin/blazor/settings", chosen.Headers.Location!.ToString());
        // Only the name=value part of the cookie is kept. The attributes after ';' are not sent
        // back by a browser.
        var cookie = Assert.Single(chosen.Headers.GetValues("Set-Cookie"), x => x.StartsWith(cookieName + "=")).Split(';')[0];

        // Sending through the test server yields the request's HttpContext, so its culture feature
        // can be read.
        var page = await program.Server.SendAsync(x => { x.Request.Path = "/admin/blazor/settings"; x.Request.Headers.Cookie = cookie; });

        Assert.Equal("sv", page.Features.Get<IRequestCultureFeature>()?.RequestCulture.UICulture.Name);
        // The Swedish text comes from the partial resources for the culture chosen by the cookie.
        Assert.Equal("Språk", ViewLocalizationHelper.GetManager(typeof(PartialResources), page).GetString("Language"));
    }
}
