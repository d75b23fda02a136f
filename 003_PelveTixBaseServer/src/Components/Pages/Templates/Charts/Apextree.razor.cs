/*
 * Renders a page with a breadcrumb and four empty, centred chart containers with distinct ids.
 * After the first interactive render, it imports a script module and then calls three global
 * functions through the JS runtime. Those functions are called on the runtime rather than on the
 * imported module reference, so they must be reachable globally once the module loads.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts;

[Route("/blazor/templates/charts-apextree")]
[Apextree.InteractiveServerRenderModeAttribute]
public class Apextree : ComponentBase
{
    private const string CardSeparator = "\r\n    \r\n\r\n    ";

    private IJSObjectReference? _module;

    [Inject] private IJSRuntime JsRuntime { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");

        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "ApexTree");
        builder.AddComponentParameter(4, "SubTitle", "Charts");
        builder.CloseComponent();

        // Sequence numbers are fixed constants per call site so Blazor's diff can match each
        // markup block across renders.
        builder.AddMarkupContent(5, "\r\n\r\n    ");
        builder.AddMarkupContent(6, ChartCard("Right to left", "right-to-left") + CardSeparator);
        builder.AddMarkupContent(7, ChartCard("Bottom", "bottom-tree") + CardSeparator);
        builder.AddMarkupContent(8, ChartCard("Top to bottom", "top-tree") + CardSeparator);
        builder.AddMarkupContent(9, ChartCard("Collapse Expand", "collapse-expand"));

        builder.CloseElement();
    }

    /// <summary>
    /// For example, ChartCard("Bottom", "bottom-tree") yields a card titled Bottom whose body holds
    /// an empty div with id bottom-tree.
    /// </summary>
    private static string ChartCard(string title, string elementId)
    {
        return "<div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">" + title + "</h4></div>\r\n\r\n"
            + "        <div class=\"card-body\"><div dir=\"ltr\"><div id=\"" + elementId + "\" style=\"margin: 0 auto;\"></div></div></div></div>";
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Guarding on firstRender runs the import and loaders once per component instance, after
        // the containers exist in the DOM.
        if (firstRender)
        {
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import",
                "/base/inspinia-blazor/js/templates/chart-apextree.js");
            await JsRuntime.InvokeVoidAsync("loadChartsApextree");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Supplies the interactive server mode, without which OnAfterRenderAsync would not run in the
    /// browser session.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
