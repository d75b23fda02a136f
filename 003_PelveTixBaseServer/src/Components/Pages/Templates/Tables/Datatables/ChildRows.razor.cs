/*
 * Serves a routed page that shows a breadcrumb and a company table with no body, then sets the
 * table up in the browser after the first render. Rendering and startup follow the same steps as
 * the checkbox page: the breadcrumb plus raw markup, then an awaited module import and three named
 * global calls, with the first call specific to this table.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Tables.Datatables;

[Route("/blazor/templates/tables-datatables-child-rows")]
[ChildRows.InteractiveServerRenderModeAttribute]
public class ChildRows : ComponentBase
{
    /// <summary>
    /// The table has a seven-column header, the first column untitled, and no body, so the markup
    /// itself supplies no rows.
    /// </summary>
    private const string TableMarkup = """
        <div class="row justify-content-center"><div class="col-xxl-10"><div class="card"><div class="card-header justify-content-between"><h4 class="card-title"> Example </h4>
                            <a href="https://datatables.net/examples/api/row_details" target="_blank" class="icon-link icon-link-hover link-primary fw-semibold">View Docs <i class="ti ti-arrow-right bi align-middle fs-lg"></i></a></div>

                        <div class="card-body"><table id="child-rows-data" class="table table-striped dt-responsive align-middle mb-0"><thead class="thead-sm text-uppercase fs-xxs"><tr><th></th>
                                    <th>Company</th>
                                    <th>Symbol</th>
                                    <th>Price</th>
                                    <th>Change</th>
                                    <th>Volume</th>
                                    <th>Market Cap</th></tr></thead></table></div></div></div></div>
        """;

    private IJSObjectReference? _module;

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");
        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Child Row");
        builder.AddComponentParameter(4, "SubTitle", "DataTables");
        builder.CloseComponent();
        // Uses a tab instead of spaces as the separator, which only changes whitespace in the
        // output.
        builder.AddMarkupContent(5, "\r\n\r\n\t");
        builder.AddMarkupContent(6, TableMarkup);
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The same first-render guard as the checkbox page, so the import and the calls run once
        // per component instance.
        if (firstRender)
        {
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/datatables-child-rows.js");
            // Called by name on JsRuntime, so it resolves as a global browser function, and it
            // runs before loadConfig and loadApps.
            await JsRuntime.InvokeVoidAsync("loadDataTableChildRows");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
