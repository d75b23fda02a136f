/*
 * Serves a DataTables page whose table is rendered with headers only and then handed to
 * browser-side script. It emits a breadcrumb and one static markup block. After the first
 * interactive render, it imports a module and calls three global JavaScript functions in order.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Tables.Datatables;

[Route("/blazor/templates/tables-datatables-javascript")]
[Javascript.InteractiveServerRenderModeAttribute]
public class Javascript : ComponentBase
{
    private IJSObjectReference? _module;

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "container-fluid");
        __builder.OpenComponent<PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(2);
        __builder.AddComponentParameter(3, "Title", (object)"Javascript Source");
        __builder.AddComponentParameter(4, "SubTitle", (object)"DataTables");
        __builder.CloseComponent();
        __builder.AddMarkupContent(5, "\r\n\r\n\t");
        // The table has an eight-column header and no body, so any rows that appear come only from
        // client-side code run after rendering. The id datatables-javascript-source is that code's
        // handle for the table.
        __builder.AddMarkupContent(6, @"<div class=""row justify-content-center""><div class=""col-xxl-10""><div class=""card""><div class=""card-header justify-content-between""><h4 class=""card-title""> Example </h4>
					<a href=""https://datatables.net/examples/data_sources/js_array"" target=""_blank"" class=""icon-link icon-link-hover link-primary fw-semibold"">View Docs <i class=""ti ti-arrow-right bi align-middle fs-lg""></i></a></div>

				<div class=""card-body""><table id=""datatables-javascript-source"" class=""table table-striped dt-responsive align-middle mb-0""><thead class=""thead-sm text-uppercase fs-xxs""><tr><th>Company</th>
							<th>Symbol</th>
							<th>Price</th>
							<th>Change</th>
							<th>Volume</th>
							<th>Market Cap</th>
							<th>Rating</th>
							<th>Status</th></tr></thead></table></div></div></div></div>");
        __builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            var module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/datatables-javascript-source.js");
            _module = module;
            // The same once-only, sequential interop pattern holds here: the module import
            // finishes first, then this table call, then the two general calls. A JSException from
            // any of them stops the rest and leaves the method unhandled.
            await JsRuntime.InvokeVoidAsync("loadDataTableJavascriptSource");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
