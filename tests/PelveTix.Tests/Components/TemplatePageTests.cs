using System.Reflection;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Server.Components;
using PelveTix.Base.Server.Components.Layout.Partials;
using PelveTix.Base.Server.Components.Pages;
using PelveTix.Base.Server.Models.Blazor;
using PelveTix.Shared.Server.Configuration;
using T = PelveTix.Base.Server.Components.Pages.Templates;
using Xunit;

namespace PelveTix.Tests.Components;

public class TemplatePageTests
{
    private static readonly Assembly ServerAssembly = typeof(BaseLayout).Assembly;

    /// <summary>
    /// Pairs every component type with each of its route templates. A page with several routes
    /// appears once per route.
    /// </summary>
    private static IEnumerable<(Type Page, string Route)> Routes() =>
        from type in ServerAssembly.GetTypes()
        where typeof(IComponent).IsAssignableFrom(type)
        from route in type.GetCustomAttributes<RouteAttribute>()
        select (type, route.Template);

    /// <summary>
    /// Each render gets its own context with the settings and menu state that the layout parts
    /// inject.
    /// </summary>
    private static BunitContext NewContext()
    {
        var context = new BunitContext();
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        context.Services.AddSingleton(new AppSettings());
        context.Services.AddScoped<MenuState>();
        return context;
    }

    private static IRenderedComponent<IComponent> RenderPage(BunitContext context, Type page) =>
        context.Render(builder => { builder.OpenComponent(0, page); builder.CloseComponent(); });

    [Fact]
    public void TopbarButton_SwitchesTheSidenavToTheTemplatesMenuAndBack()
    {
        using var context = NewContext();
        var cut = context.Render(builder =>
        {
            builder.OpenComponent<Topbar>(0);
            builder.CloseComponent();
            builder.OpenComponent<Sidenav>(1);
            builder.CloseComponent();
        });
        // The button is looked up again before each use, because a click re-renders the markup and
        // the old element can go stale.
        var button = () => cut.Find("button.topbar-link");

        Assert.Equal("Example Templates", button().TextContent);
        // Template links stay absent until the button switches the menu.
        Assert.Empty(cut.FindAll("a[href='/blazor/templates/dashboard-3']"));

        button().Click();
        Assert.Equal("Main Menu", button().TextContent);
        Assert.NotEmpty(cut.FindAll("a[href='/blazor/templates/dashboard-3']"));

        // The second click returns to the main menu, which holds the Weather link.
        button().Click();
        Assert.NotEmpty(cut.FindAll("a[href='/blazor/Weather']"));
    }

    [Theory]
    [InlineData(typeof(T.Dashboard.Index3), "Dashboard 3")]
    [InlineData(typeof(T.Apps.Email.Index), "Email")]
    [InlineData(typeof(T.Pages.Pricing), "Pricing")]
    [InlineData(typeof(T.Ui.Grid), "Grids")]
    [InlineData(typeof(T.Form.Select), "Select")]
    [InlineData(typeof(T.Tables.Datatables.Basic), "Basic")]
    [InlineData(typeof(T.Charts.Apex.Bar), "Bar Apexchart")]
    [InlineData(typeof(T.Plugins.LoadingButtons), "Loading Button")]
    [InlineData(typeof(T.Auth1.SignIn), "Welcome to PelveTix")]
    public void TemplatePage_ShowsItsTitle(Type page, string title)
    {
        using var context = NewContext();

        Assert.Equal(title, RenderPage(context, page).Find("h4").TextContent.Trim());
    }

    [Fact]
    public void NoRouteIsClaimedByTwoComponents()
    {
        // Case and a trailing slash are ignored, so "/a" and "/A/" count as the same route.
        var claimedTwice = Routes().GroupBy(r => r.Route.TrimEnd('/'), StringComparer.OrdinalIgnoreCase)
            .Where(g => g.Count() > 1)
            .Select(g => $"{g.Key}: {string.Join(", ", g.Select(r => r.Page.FullName))}");

        Assert.Empty(claimedTwice);
    }

    [Fact]
    public void TemplateRoute_WithTemplatesDisabled_EndsAtAccessDenied()
    {
        using var context = NewContext();
        // The settings singleton is changed before Routes renders, so the router sees templates as
        // disabled.
        context.Services.GetRequiredService<AppSettings>().BlazorSettings.EnableExampleTemplates = false;
        var navigation = context.Services.GetRequiredService<NavigationManager>();
        navigation.NavigateTo("/blazor/templates/dashboard-3");

        context.Render<Routes>();

        // The redirect shows up as the final address of the test navigation manager, on its
        // localhost base.
        Assert.Equal("http://localhost/admin/account/AccessDenied", navigation.Uri);
    }

    [Fact]
    public void EveryTemplateRoute_IsInTheNamespaceRoutesHides()
    {
        // Every "/blazor/" route must be a page under the Templates namespace. A page elsewhere
        // would not be hidden when templates are off.
        var outside = Routes().Where(r => r.Route.StartsWith("/blazor/")
            && !r.Page.FullName!.StartsWith("PelveTix.Base.Server.Components.Pages.Templates."));

        Assert.Empty(outside);
    }

    [Fact]
    public void EveryTemplatePage_Renders()
    {
        // Distinct, so a page with several routes renders only once.
        var pages = Routes().Where(r => r.Route.StartsWith("/blazor/")).Select(r => r.Page).Distinct().ToList();
        var faults = new List<string>();

        // Faults are collected instead of thrown, so one run lists every page that fails.
        foreach (var page in pages)
        {
            using var context = NewContext();
            try
            {
                RenderPage(context, page);
            }
            catch (Exception ex)
            {
                faults.Add($"{page.FullName}: {ex.GetType().Name} {ex.Message}");
            }
        }

        // Guards against an empty route scan, which would let the loop pass with nothing checked.
        Assert.NotEmpty(pages);
        Assert.True(faults.Count == 0, string.Join(Environment.NewLine, faults));
    }
}
