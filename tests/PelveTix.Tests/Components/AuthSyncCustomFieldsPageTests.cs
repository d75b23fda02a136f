using Bunit;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using PelveTix.Base.Core.Services;
using PelveTix.Base.Core.Services.AllowedTenants;
using PelveTix.Base.Server.Areas.Admin.Components.Pages.SystemConfiguration;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Components.VP.Dialogs;
using PelveTix.Tests.BaseServer.Admin;
using Xunit;

namespace PelveTix.Tests.Components;

/// <summary>
/// The auth-sync custom fields page; its dialogs answer "yes" at once.
/// </summary>
public class AuthSyncCustomFieldsPageTests
{
    [Fact]
    public async Task ADeletedRowLeavesTheGrid()
    {
        using var db = new AdminDb();
        SystemConfigurationWebAppService Service() => new(db.NewContext(), new AllowedTenantService(db.Factory(), NullLogger<AllowedTenantService>.Instance),
            new AuthSyncCustomFieldService(db.NewContext()), null!, null!, [], null!);
        await Service().AddAuthSyncCustomFieldAsync(new AddAuthSyncCustomFieldViewModel { CustomFieldId = "Phone", Description = "Work phone" });
        await Service().AddAuthSyncCustomFieldAsync(new AddAuthSyncCustomFieldViewModel { CustomFieldId = "Mail", Description = "Mail" });
        using var context = new BunitContext();
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        var dialogs = new VPDialogService();
        dialogs.OnOpen += r => { r.Reference.Close(true); return Task.CompletedTask; };
        context.Services.AddSingleton(dialogs);
        context.Services.AddTransient(_ => Service());
        Radzen.ServiceCollectionExtensions.AddRadzenComponents(context.Services);
        var cut = context.Render<AuthSyncCustomFields>();
        cut.WaitForAssertion(() => Assert.Equal(2, cut.FindAll("span.auth-sync-custom-field-id").Count));
        cut.FindAll("button").First(b => b.GetAttribute("title") == "Delete").Click();
        cut.WaitForAssertion(() => Assert.Single(cut.FindAll("span.auth-sync-custom-field-id")));
    }

    [Fact]
    public async Task AFailedEditLookupShowsItsError()
    {
        var db = new AdminDb();
        SystemConfigurationWebAppService Service() => new(db.NewContext(), new AllowedTenantService(db.Factory(), NullLogger<AllowedTenantService>.Instance),
            new AuthSyncCustomFieldService(db.NewContext()), null!, null!, [], null!);
        await Service().AddAuthSyncCustomFieldAsync(new AddAuthSyncCustomFieldViewModel { CustomFieldId = "Phone", Description = "Work phone" });
        using var context = new BunitContext();
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        context.Services.AddSingleton(new VPDialogService());
        context.Services.AddTransient(_ => Service());
        Radzen.ServiceCollectionExtensions.AddRadzenComponents(context.Services);
        var cut = context.Render<AuthSyncCustomFields>();
        cut.WaitForAssertion(() => Assert.Single(cut.FindAll("span.auth-sync-custom-field-id")));

        db.Dispose();
        cut.FindAll("button").First(b => b.GetAttribute("title") == "Edit").Click();

        cut.WaitForAssertion(() => Assert.Contains("no such table", cut.Find("div.auth-sync-custom-fields-alerts").TextContent));
    }
}
