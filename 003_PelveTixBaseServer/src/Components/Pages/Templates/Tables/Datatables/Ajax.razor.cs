/*
 * A Blazor page built by hand with a RenderTreeBuilder: it renders a breadcrumb and a card holding
 * a table with column headers only. After the first interactive render it imports a JavaScript
 * module and then calls three functions by name in global scope. The nested attribute runs the
 * page in interactive server mode.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Tables.Datatables;

[Route("/blazor/templates/tables-datatables-ajax")]
[Ajax.InteractiveServerRenderModeAttribute]
public class Ajax : ComponentBase
{
    /// <summary>
    /// Null until the first render's import completes; it is only assigned, never read here.
    /// </summary>
    private IJSObjectReference? _module;
    
    [Inject] private IJSRuntime JsRuntime { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers 0–6 are fixed literals that Blazor's diff uses to match frames, so each
        // must stay unique and constant.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");

        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Ajax");
        builder.AddComponentParameter(4, "SubTitle", "DataTables");
        builder.CloseComponent();

        builder.AddMarkupContent(5, "\r\n\r\n\t");
        // No rows come from C#; the table gets only its eight column headers.
        builder.AddMarkupContent(6,
            "<div class=\"row justify-content-center\"><div class=\"col-xxl-10\"><div class=\"card\">" +
            "<div class=\"card-header justify-content-between\"><h4 class=\"card-title\"> Example </h4>\r\n\t\t\t\t\t" +
            "<a href=\"https://datatables.net/examples/ajax/\" target=\"_blank\" class=\"icon-link icon-link-hover link-primary fw-semibold\">View Docs <i class=\"ti ti-arrow-right bi align-middle fs-lg\"></i></a></div>\r\n\r\n\t\t\t\t" +
            "<div class=\"card-body\"><table id=\"datatables-ajax\" class=\"table table-striped dt-responsive align-middle mb-0\">" +
            "<thead class=\"thead-sm text-uppercase fs-xxs\"><tr><th>Company</th>\r\n\t\t\t\t\t\t\t" +
            "<th>Symbol</th>\r\n\t\t\t\t\t\t\t" +
            "<th>Price</th>\r\n\t\t\t\t\t\t\t" +
            "<th>Change</th>\r\n\t\t\t\t\t\t\t" +
            "<th>Volume</th>\r\n\t\t\t\t\t\t\t" +
            "<th>Market Cap</th>\r\n\t\t\t\t\t\t\t" +
            "<th>Rating</th>\r\n\t\t\t\t\t\t\t" +
            "<th>Status</th></tr></thead></table></div></div></div></div>");

        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The guard runs the import and setup once per component instance instead of on every
        // re-render.
        if (firstRender)
        {
            // Awaiting the import first lets the script load before the named functions are
            // invoked on JsRuntime, not on _module.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", $"/base/inspinia-blazor/js/templates/datatables-ajax.js");
            await JsRuntime.InvokeVoidAsync("loadDataTableAjax");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Without this mode the page would render statically and OnAfterRenderAsync would not run.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
