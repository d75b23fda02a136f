/*
 * Serves a routed Blazor page that shows a breadcrumb and a card containing a fixed striped HTML
 * table, then hands that table to client-side script once it is in the browser. The page content
 * comes entirely from the render tree, which emits the breadcrumb component followed by one
 * prebuilt markup string. After the first render, the component imports a script module and then
 * calls three named JavaScript functions in a fixed order. The module reference is kept in a field
 * and is assigned only on that first render.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Tables.Datatables;

/// <summary>
/// Maps this component to the route, so it can be navigated to directly without a Razor page
/// directive.
/// </summary>
[Route("/blazor/templates/tables-datatables-add-rows")]
[AddRows.InteractiveServerRenderMode]
public class AddRows : ComponentBase
{
    /// <summary>
    /// Holds the whole card, including the table with id add-rows-data and its five starting rows,
    /// as one string so it can be emitted as a single markup frame instead of individual elements.
    /// </summary>
    private const string ExampleCardMarkup =
        "<div class=\"row justify-content-center\"><div class=\"col-xxl-10\"><div class=\"card\">" +
        "<div class=\"card-header justify-content-between\"><h4 class=\"card-title\"> Example </h4>\r\n" +
        "                    <a href=\"https://datatables.net/examples/api/add_row\" target=\"_blank\" class=\"icon-link icon-link-hover link-primary fw-semibold\">View Docs <i class=\"ti ti-arrow-right bi align-middle fs-lg\"></i></a></div>\r\n\r\n" +
        "                <div class=\"card-body\"><table id=\"add-rows-data\" class=\"table table-striped dt-responsive align-middle mb-0\"><thead class=\"thead-sm text-uppercase fs-xxs\"><tr><th>Company</th>\r\n" +
        "                            <th>Symbol</th>\r\n" +
        "                            <th>Price</th>\r\n" +
        "                            <th>Change</th>\r\n" +
        "                            <th>Volume</th>\r\n" +
        "                            <th>Market Cap</th>\r\n" +
        "                            <th>Rating</th>\r\n" +
        "                            <th>Status</th></tr></thead>\r\n" +
        "                        <tbody><tr><td>Apple Inc.</td>\r\n" +
        "                            <td>AAPL</td>\r\n" +
        "                            <td>$2109.53</td>\r\n" +
        "                            <td>-0.42%</td>\r\n" +
        "                            <td>48,374,838</td>\r\n" +
        "                            <td>$53.59B</td>\r\n" +
        "                            <td>4.7 ★</td>\r\n" +
        "                            <td><span class=\"badge badge-label badge-soft-danger\">Bearish</span></td></tr>\r\n" +
        "                        <tr><td>Microsoft Corp.</td>\r\n" +
        "                            <td>MSFT</td>\r\n" +
        "                            <td>$450.98</td>\r\n" +
        "                            <td>-2.04%</td>\r\n" +
        "                            <td>26,604,335</td>\r\n" +
        "                            <td>$927.77B</td>\r\n" +
        "                            <td>3.8 ★</td>\r\n" +
        "                            <td><span class=\"badge badge-label badge-soft-danger\">Bearish</span></td></tr>\r\n" +
        "                        <tr><td>Alphabet Inc.</td>\r\n" +
        "                            <td>GOOGL</td>\r\n" +
        "                            <td>$2803.77</td>\r\n" +
        "                            <td>+0.68%</td>\r\n" +
        "                            <td>22,545,332</td>\r\n" +
        "                            <td>$1.88T</td>\r\n" +
        "                            <td>4.6 ★</td>\r\n" +
        "                            <td><span class=\"badge badge-label badge-soft-success\">Bullish</span></td></tr>\r\n" +
        "                        <tr><td>Amazon.com Inc.</td>\r\n" +
        "                            <td>AMZN</td>\r\n" +
        "                            <td>$3470.79</td>\r\n" +
        "                            <td>+1.34%</td>\r\n" +
        "                            <td>32,548,923</td>\r\n" +
        "                            <td>$1.75T</td>\r\n" +
        "                            <td>4.3 ★</td>\r\n" +
        "                            <td><span class=\"badge badge-label badge-soft-success\">Bullish</span></td></tr>\r\n" +
        "                        <tr><td>Meta Platforms</td>\r\n" +
        "                            <td>META</td>\r\n" +
        "                            <td>$395.68</td>\r\n" +
        "                            <td>-0.76%</td>\r\n" +
        "                            <td>21,134,438</td>\r\n" +
        "                            <td>$1.06T</td>\r\n" +
        "                            <td>4.2 ★</td>\r\n" +
        "                            <td><span class=\"badge badge-label badge-soft-danger\">Bearish</span></td></tr></tbody></table></div></div></div></div>";

    /// <summary>
    /// Stays null until the first render completes the import; later renders leave it unchanged.
    /// </summary>
    private IJSObjectReference? _module;

    [Inject] private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// The sequence numbers 0 to 6 are fixed literals so Blazor's diff can match each frame across
    /// renders; they must stay constant per call site if the layout is edited.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");
        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Add Rows");
        builder.AddComponentParameter(4, "SubTitle", "DataTables");
        builder.CloseComponent();
        // Emits the whitespace between the breadcrumb and the card so the spacing matches the
        // surrounding template pages.
        builder.AddMarkupContent(5, "\r\n\r\n    ");
        // The table markup is inserted only here, so it is already in the DOM when
        // OnAfterRenderAsync later runs the scripts.
        builder.AddMarkupContent(6, ExampleCardMarkup);
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Restricts the import and the initialization calls to once per component instance;
        // without this check, every re-render would repeat them against the same table.
        if (firstRender)
        {
            // Awaiting the import first means the module's top-level code has run before the
            // functions below are looked up by name on the JS runtime.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/datatables-add-rows.js");
            // Runs first, after the table from ExampleCardMarkup is present in the page.
            await JsRuntime.InvokeVoidAsync("loadDataTableAddRows");
            // Runs next; the remaining calls follow in sequence because each await completes
            // before the next starts.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Kept private and nested so this render mode applies only to this page through the attribute
    /// above.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Selects server interactivity, so the component's lifecycle and the JS calls run over the
        /// server circuit.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
