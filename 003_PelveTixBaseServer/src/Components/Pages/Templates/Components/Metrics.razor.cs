/*
 * Serves a routed dashboard page, rendered interactively on the server, whose body is a breadcrumb
 * followed by five blocks of fixed HTML holding sample figures, empty chart containers and a small
 * report table. BuildRenderTree places the breadcrumb component and then the five constant markup
 * strings, in a fixed order, inside one fluid container, so the server contributes no data beyond
 * those literals. After the first render only, OnAfterRenderAsync imports a JavaScript module and
 * then calls three global functions one after another. The empty chart divs and the counters that
 * read 0 are left to whatever those scripts do in the browser. The nested attribute class supplies
 * the interactive server render mode that gives those after-render calls a live connection to run
 * on.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Components;

/// <summary>
/// Registers the page at this path for the router. The attribute on the next line makes it render
/// interactively on the server, and that is what lets OnAfterRenderAsync run and use JS interop.
/// Under static rendering the markup would still appear, but the after-render script loading would
/// never happen.
/// </summary>
[Route("/blazor/templates/metrics")]
[Metrics.InteractiveServerRenderMode]
public class Metrics : ComponentBase
{
    /// <summary>
    /// First block: four cards, each with an empty donut-chart div and a heading whose figure is a
    /// span that shows 0 and holds its value only in data-target. The data-target values mix
    /// formats: "250" is a plain integer, "50,895" has a thousands separator and "50.33" has a
    /// decimal point, so anything reading them must cope with all three. Currency and unit text
    /// such as "$" and "K" sit outside the span, so they never form part of the target value.
    /// </summary>
    private const string MonthlyTotalsRow = """
        <div class="row row-cols-xxl-4 row-cols-md-2 row-cols-1">
            <div class="col">
                <div class="card">
                    <div class="card-header d-flex border-dashed justify-content-between align-items-center">
                        <h5 class="card-title">Total Sales</h5>
                        <span class="badge badge-soft-success"> Monthly</span>
                    </div>
                    <div class="card-body">
                        <div class="d-flex justify-content-between align-items-center">
                            <div class="donut-chart" data-chart="donut" style="min-height: 60px; width: 60px;"></div>
                            <div class="text-end">
                                <h3 class="mb-2 fw-normal">$<span data-target="250">0</span>K</h3>
                                <p class="mb-0 text-muted"><span>Monthly Total Sales</span></p>
                            </div>
                        </div>
                    </div>
                </div>
            </div>

            <div class="col">
                <div class="card">
                    <div class="card-header d-flex border-dashed justify-content-between align-items-center">
                        <h5 class="card-title">Total Orders</h5>
                        <span class="badge badge-soft-primary"> Monthly</span>
                    </div>
                    <div class="card-body">
                        <div class="d-flex justify-content-between align-items-center">
                            <div class="donut-chart" data-chart="donut" style="min-height: 60px; width: 60px;"></div>
                            <div class="text-end">
                                <h3 class="mb-2 fw-normal"><span data-target="180">0</span></h3>
                                <p class="mb-0 text-muted"><span>Monthly Total Orders</span></p>
                            </div>
                        </div>
                    </div>
                </div>
            </div>

            <div class="col">
                <div class="card">
                    <div class="card-header d-flex border-dashed justify-content-between align-items-center">
                        <h5 class="card-title">New Customers</h5>
                        <span class="badge badge-soft-info"> Monthly</span>
                    </div>
                    <div class="card-body">
                        <div class="d-flex justify-content-between align-items-center">
                            <div class="donut-chart" data-chart="donut" style="min-height: 60px; width: 60px;"></div>
                            <div class="text-end">
                                <h3 class="mb-2 fw-normal"><span data-target="50,895">0</span></h3>
                                <p class="mb-0 text-muted"><span>Monthly New Customers</span></p>
                            </div>
                        </div>
                    </div>
                </div>
            </div>

            <div class="col">
                <div class="card">
                    <div class="card-header d-flex border-dashed justify-content-between align-items-center">
                        <h5 class="card-title">Revenue</h5>
                        <span class="badge badge-soft-warning"> Monthly</span>
                    </div>
                    <div class="card-body">
                        <div class="d-flex justify-content-between align-items-center">
                            <div class="donut-chart" data-chart="donut" style="min-height: 60px; width: 60px;"></div>
                            <div class="text-end">
                                <h3 class="mb-2 fw-normal">$<span data-target="50.33">0</span>K</h3>
                                <p class="mb-0 text-muted"><span>Monthly Revenue</span></p>
                            </div>
                        </div>
                    </div>
                </div>
            </div>
        </div>

        """;

    /// <summary>
    /// Second block: four project cards with borderless headers and bar-chart divs. The chart div
    /// is placed after the figure for A and C and before it for B and D, so the charts alternate
    /// sides across the row. Every card's data-target is a plain integer shown as $…K, for example
    /// 320 renders as $0K in the server markup, with 320 available in the attribute.
    /// </summary>
    private const string ProjectsRow = """
        <div class="row row-cols-xxl-4 row-cols-md-2 row-cols-1">
            <div class="col">
                <div class="card">
                    <div class="card-header d-flex border-0 justify-content-between align-items-center">
                        <h5 class="card-title">Project A - Sales</h5>
                        <span class="badge badge-soft-success"> Monthly</span>
                    </div>
                    <div class="card-body">
                        <div class="d-flex justify-content-between align-items-center">
                            <div>
                                <h3 class="mb-1 fw-normal">$<span data-target="320">0</span>K</h3>
                                <p class="mb-0 text-muted"><span>Monthly Sales for Project A</span></p>
                            </div>
                            <div class="bar-chart" style="min-height: 40px; width: 80px;"></div>
                        </div>
                    </div>
                </div>
            </div>

            <div class="col">
                <div class="card">
                    <div class="card-header d-flex border-0 justify-content-between align-items-center">
                        <h5 class="card-title">Project B - Revenue</h5>
                        <span class="badge badge-soft-info"> Monthly</span>
                    </div>
                    <div class="card-body">
                        <div class="d-flex justify-content-between align-items-center">
                            <div class="bar-chart" style="min-height: 40px; width: 80px;"></div>
                            <div class="text-end">
                                <h3 class="mb-1 fw-normal">$<span data-target="450">0</span>K</h3>
                                <p class="mb-0 text-muted"><span>Monthly Revenue for Project B</span></p>
                            </div>
                        </div>
                    </div>
                </div>
            </div>

            <div class="col">
                <div class="card">
                    <div class="card-header d-flex border-0 justify-content-between align-items-center">
                        <h5 class="card-title">Project C - Engagement</h5>
                        <span class="badge badge-soft-warning"> Monthly</span>
                    </div>
                    <div class="card-body">
                        <div class="d-flex justify-content-between align-items-center">
                            <div>
                                <h3 class="mb-1 fw-normal">$<span data-target="580">0</span>K</h3>
                                <p class="mb-0 text-muted"><span>Monthly Engagement for Project C</span></p>
                            </div>
                            <div class="bar-chart" style="min-height: 40px; width: 80px;"></div>
                        </div>
                    </div>
                </div>
            </div>

            <div class="col">
                <div class="card">
                    <div class="card-header d-flex border-0 justify-content-between align-items-center">
                        <h5 class="card-title">Project D - Expenses</h5>
                        <span class="badge badge-soft-danger"> Monthly</span>
                    </div>
                    <div class="card-body">
                        <div class="d-flex justify-content-between align-items-center">
                            <div class="bar-chart" style="min-height: 40px; width: 80px;"></div>
                            <div class="text-end">
                                <h3 class="mb-1 fw-normal">$<span data-target="700">0</span>K</h3>
                                <p class="mb-0 text-muted"><span>Monthly Expenses for Project D</span></p>
                            </div>
                        </div>
                    </div>
                </div>
            </div>
        </div>

        """;

    /// <summary>
    /// Third block: four property cards with area-chart divs that alternate sides as in the
    /// projects row. Each header badge holds the change as fixed text, for example +$40K beside a
    /// data-target of 550, and nothing here derives the badge from the figure. The raw literal ends
    /// with two blank lines before its closing quotes, so its content ends with two line breaks
    /// after the last &lt;/div&gt;, where the other rows end with one or none.
    /// </summary>
    private const string PropertySalesRow = """
        <div class="row row-cols-xxl-4 row-cols-md-2 row-cols-1">
            <div class="col">
                <div class="card">
                    <div class="card-header d-flex border-0 justify-content-between align-items-center">
                        <h5 class="card-title">Greenfield Towers - Sales</h5>
                        <span class="badge badge-soft-success"> +$40K</span>
                    </div>
                    <div class="card-body">
                        <div class="d-flex justify-content-between align-items-center">
                            <div class="area-chart" style="min-height: 60px; width: 140px;"></div>
                            <div class="text-end">
                                <h3 class="mb-1 fw-normal">$<span data-target="550">0</span>K</h3>
                                <p class="mb-0 text-muted"><span>Sales Change (Prev.)</span></p>
                            </div>
                        </div>
                    </div>
                </div>
            </div>

            <div class="col">
                <div class="card">
                    <div class="card-header d-flex border-0 justify-content-between align-items-center">
                        <h5 class="card-title">Oceanview Residences - Sales</h5>
                        <span class="badge badge-soft-danger"> -$20K</span>
                    </div>
                    <div class="card-body">
                        <div class="d-flex justify-content-between align-items-center">
                            <div>
                                <h3 class="mb-1 fw-normal">$<span data-target="230">0</span>K</h3>
                                <p class="mb-0 text-muted"><span>Sales Change (Prev.)</span></p>
                            </div>
                            <div class="area-chart" style="min-height: 60px; width: 140px;"></div>
                        </div>
                    </div>
                </div>
            </div>

            <div class="col">
                <div class="card">
                    <div class="card-header d-flex border-0 justify-content-between align-items-center">
                        <h5 class="card-title">Sunset Bay Villas - Sales</h5>
                        <span class="badge badge-soft-warning"> +$50K</span>
                    </div>
                    <div class="card-body">
                        <div class="d-flex justify-content-between align-items-center">
                            <div class="area-chart" style="min-height: 60px; width: 140px;"></div>
                            <div class="text-end">
                                <h3 class="mb-1 fw-normal">$<span data-target="650">0</span>K</h3>
                                <p class="mb-0 text-muted"><span>Sales Change (Prev.)</span></p>
                            </div>
                        </div>
                    </div>
                </div>
            </div>

            <div class="col">
                <div class="card">
                    <div class="card-header d-flex border-0 justify-content-between align-items-center">
                        <h5 class="card-title">Maple Grove Homes - Sales</h5>
                        <span class="badge badge-soft-success"> +$30K</span>
                    </div>
                    <div class="card-body">
                        <div class="d-flex justify-content-between align-items-center">
                            <div>
                                <h3 class="mb-1 fw-normal">$<span data-target="480">0</span>K</h3>
                                <p class="mb-0 text-muted"><span>Sales Change (Prev.)</span></p>
                            </div>
                            <div class="area-chart" style="min-height: 60px; width: 140px;"></div>
                        </div>
                    </div>
                </div>
            </div>
        </div>


        """;

    /// <summary>
    /// Fourth block: quarterly finance cards with pie-chart divs and subtle-background badges. The
    /// figures agree with each other: revenue 1240 minus expenses 840 gives the net profit target
    /// of 400. Editing one of these three therefore means editing the others to keep the card
    /// consistent. Cash flow at 720 is independent of them. On the right-aligned text blocks, ms-3
    /// keeps a gap after the chart that comes first.
    /// </summary>
    private const string QuarterlyFinanceRow = """
        <div class="row row-cols-xxl-4 row-cols-md-2 row-cols-1">
            <div class="col">
                <div class="card">
                    <div class="card-header d-flex border-0 justify-content-between align-items-center">
                        <h5 class="card-title mb-0">Total Revenue</h5>
                        <span class="badge bg-success-subtle text-success">+8.2%</span>
                    </div>
                    <div class="card-body">
                        <div class="d-flex justify-content-between align-items-center">
                            <div>
                                <h3 class="mb-1 fw-normal">$<span data-target="1240">0</span>K</h3>
                                <p class="mb-0 text-muted">This Quarter</p>
                            </div>
                            <div class="pie-chart" style="height: 70px; width: 70px;"></div>
                        </div>
                    </div>
                </div>
            </div>

            <div class="col">
                <div class="card">
                    <div class="card-header d-flex border-0 justify-content-between align-items-center">
                        <h5 class="card-title mb-0">Total Expenses</h5>
                        <span class="badge bg-danger-subtle text-danger">-2.1%</span>
                    </div>
                    <div class="card-body">
                        <div class="d-flex justify-content-between align-items-center">
                            <div class="pie-chart" style="height: 70px; width: 70px;"></div>
                            <div class="text-end ms-3">
                                <h3 class="mb-1 fw-normal">$<span data-target="840">0</span>K</h3>
                                <p class="mb-0 text-muted">This Quarter</p>
                            </div>
                        </div>
                    </div>
                </div>
            </div>

            <div class="col">
                <div class="card">
                    <div class="card-header d-flex border-0 justify-content-between align-items-center">
                        <h5 class="card-title mb-0">Net Profit</h5>
                        <span class="badge bg-info-subtle text-info">Stable</span>
                    </div>
                    <div class="card-body">
                        <div class="d-flex justify-content-between align-items-center">
                            <div>
                                <h3 class="mb-1 fw-normal">$<span data-target="400">0</span>K</h3>
                                <p class="mb-0 text-muted">This Quarter</p>
                            </div>
                            <div class="pie-chart" style="height: 70px; width: 70px;"></div>
                        </div>
                    </div>
                </div>
            </div>

            <div class="col">
                <div class="card">
                    <div class="card-header d-flex border-0 justify-content-between align-items-center">
                        <h5 class="card-title mb-0">Cash Flow</h5>
                        <span class="badge bg-warning-subtle text-warning">+5.6%</span>
                    </div>
                    <div class="card-body">
                        <div class="d-flex justify-content-between align-items-center">
                            <div class="pie-chart" style="height: 70px; width: 70px;"></div>
                            <div class="text-end ms-3">
                                <h3 class="mb-1 fw-normal">$<span data-target="720">0</span>K</h3>
                                <p class="mb-0 text-muted">This Quarter</p>
                            </div>
                        </div>
                    </div>
                </div>
            </div>
        </div>

        """;

    /// <summary>
    /// Last block: a report table on the left and three stat cards on the right. Each table row's
    /// margin is revenue minus expense: 210−165=45, 225−175=50 and 240−190=50. The card-action
    /// links point to "#!" and carry only data-action attributes, and no code in this class
    /// responds to them. The stat cards use the fixed ids orders-chart, product-chart and
    /// profit-chart, so two copies of this markup on one page would clash. Their prose repeats the
    /// figures, so 421, 185 and 12.5k (the $12,500 in the text) must be changed in both places.
    /// </summary>
    private const string ReportsRow = """
        <div class="row">
            <div class="col-xxl-4">
                <div class="card">
                    <div class="card-header justify-content-between align-items-center">
                        <h5 class="card-title">Quarterly Reports <span class="badge text-bg-primary">IN+</span></h5>
                        <div class="card-action">
                            <a href="#!" class="card-action-item" data-action="card-toggle"><i class="ti ti-chevron-up"></i></a>
                            <a href="#!" class="card-action-item" data-action="card-refresh"><i class="ti ti-refresh"></i></a>
                            <a href="#!" class="card-action-item" data-action="card-close"><i class="ti ti-x"></i></a>
                        </div>
                    </div>
                    <div class="card-body p-0">
                        <div class="table-responsive">
                            <table class="table table-custom table-nowrap table-hover table-centered mb-0">
                                <thead class="bg-light bg-opacity-25 thead-sm">
                                    <tr class="text-uppercase fs-xxs">
                                        <th class="text-muted">Quarter</th>
                                        <th class="text-muted">Revenue</th>
                                        <th class="text-muted">Expense</th>
                                        <th class="text-muted">Margin</th>
                                        <th class="text-muted">•••</th>
                                    </tr>
                                </thead>
                                <tbody>
                                    <tr>
                                        <td>
                                            <h5 class="mb-0">Quarter 1</h5>
                                            <span class="text-muted fs-xs">January - March 2024</span>
                                        </td>
                                        <td>$210k</td>
                                        <td>$165k</td>
                                        <td>$45k</td>
                                        <td style="width: 60px;"><div dir="ltr"><div class="donut-chart" data-chart="donut" style="min-height: 30px;"></div></div></td>
                                    </tr>
                                    <tr>
                                        <td>
                                            <h5 class="mb-0">Quarter 2</h5>
                                            <span class="text-muted fs-xs">April - June 2024</span>
                                        </td>
                                        <td>$225k</td>
                                        <td>$175k</td>
                                        <td>$50k</td>
                                        <td style="width: 60px;"><div dir="ltr"><div class="donut-chart" data-chart="donut" style="min-height: 30px;"></div></div></td>
                                    </tr>
                                    <tr>
                                        <td>
                                            <h5 class="mb-0">Quarter 3</h5>
                                            <span class="text-muted fs-xs">July - September 2024</span>
                                        </td>
                                        <td>$240k</td>
                                        <td>$190k</td>
                                        <td>$50k</td>
                                        <td style="width: 60px;"><div dir="ltr"><div class="donut-chart" data-chart="donut" style="min-height: 30px;"></div></div></td>
                                    </tr>
                                </tbody>
                            </table>
                        </div>
                    </div>
                </div>
            </div>

            <div class="col-xxl-8">
                <div class="row">
                    <div class="col-xl-4">
                        <div class="card">
                            <div class="card-body p-0">
                                <div class="p-3">
                                    <h3 class="mb-3 fw-bold"><span data-target="421">0</span><span class="text-muted ms-1 fs-sm">Orders</span></h3>
                                    <p class="mb-0">
                                        You have received 421 new orders, indicating a healthy sales trend over the past
                                        period.
                                    </p>
                                </div>
                                <div id="orders-chart" style="min-height: 120px;" class="mb-3"></div>
                            </div>
                        </div>
                    </div>

                    <div class="col-xl-4">
                        <div class="card text-bg-secondary border-0">
                            <div class="card-body p-0">
                                <div class="p-3 mb-3">
                                    <h3 class="mb-3 fw-bold"><span data-target="185">0</span><span class="text-white-50 ms-1 fs-sm">Products</span></h3>
                                    <p class="mb-0 text-white-50">
                                        You currently have 185 active products available across your store inventory.
                                    </p>
                                </div>
                                <div id="product-chart" style="min-height: 120px;"></div>
                            </div>
                        </div>
                    </div>

                    <div class="col-xl-4">
                        <div class="card">
                            <div class="card-body">
                                <h3 class="mb-3 fw-bold">$<span data-target="12.5">0</span>k<span class="text-muted ms-1 fs-sm">Profit</span></h3>
                                <p class="mb-3">
                                    Your total profit reached $12,500 this month, showing stable and positive business
                                    growth.
                                </p>
                                <div id="profit-chart" style="min-height: 120px;"></div>
                            </div>
                        </div>
                    </div>
                </div>
            </div>
        </div>
        """;

    /// <summary>
    /// Holds the module reference returned by the dynamic import on first render; it stays null
    /// until then and is never reassigned after it.
    /// </summary>
    private IJSObjectReference? _module;
    
    /// <summary>
    /// Filled by the renderer's property injection before any lifecycle method runs, so it is set
    /// by the time OnAfterRenderAsync uses it.
    /// </summary>
    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    /// <summary>
    /// Builds the page by hand on the render tree instead of from a markup template. Every sequence
    /// number is a literal constant, because the diffing algorithm matches frames across renders by
    /// these numbers. Computing them or reusing one for a different frame would break that
    /// matching.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Opens the single root element; every row below becomes a child of it until the matching
        // CloseElement at the end.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");

        // Adds the breadcrumb as a child component. It is the only live component in the tree, and
        // everything else is static markup.
        builder.OpenComponent<PageBreadcrumb>(2);
        // Passes "Metrics" to the breadcrumb's Title parameter. The name must match a parameter
        // the breadcrumb declares, otherwise setting parameters fails at render time.
        builder.AddComponentParameter(3, "Title", "Metrics");
        builder.CloseComponent();

        // Inserts only whitespace between the breadcrumb and the first row, matching the spacing a
        // template would leave in the DOM, and affects nothing visible.
        builder.AddMarkupContent(4, "\r\n\r\n    ");
        // Markup frames are inserted as raw HTML without encoding and are not diffed inside. Each
        // constant must therefore be a well-formed fragment, and script changes inside it are not
        // tracked by the renderer.
        builder.AddMarkupContent(5, MonthlyTotalsRow);
        // Placed after the monthly totals, so the projects row always appears second.
        builder.AddMarkupContent(6, ProjectsRow);
        // The property sales row goes third. Its trailing line breaks only add whitespace before
        // the finance row.
        builder.AddMarkupContent(7, PropertySalesRow);
        // The quarterly finance row goes fourth, straight after the property row.
        builder.AddMarkupContent(8, QuarterlyFinanceRow);
        // The reports row comes last, and its literal ends directly at </div> with no trailing
        // line break.
        builder.AddMarkupContent(9, ReportsRow);

        // Closes the container opened with sequence 0. Leaving any Open without its matching Close
        // makes the builder throw when the render completes.
        builder.CloseElement();
    }

    /// <summary>
    /// Loads the page's client script once the DOM from BuildRenderTree exists. JS interop is only
    /// usable after a render, and this method is not called during prerendering, which is why the
    /// work lives here and not in OnInitialized.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Restricts the import and setup calls to the first render of this instance, so later
        // re-renders do not import the module or run the setup functions again.
        if (firstRender)
        {
            // Dynamically imports the module by its absolute path and awaits it, so the module has
            // finished loading before the next three calls run. A failed load throws here, and
            // none of the following calls runs.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", 
                $"/base/inspinia-blazor/js/templates/metrics.js");
            
            // Calls a function by name on the global scope through the runtime, not through the
            // imported module reference. Whatever it needs must therefore be reachable globally
            // once the import completes.
            await JsRuntime.InvokeVoidAsync("loadMetrics");
            // Runs only after loadMetrics has finished, because each call is awaited in turn.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            // Runs last of the three; an exception from any earlier call stops execution before
            // this point and propagates out of the lifecycle method.
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Nested attribute applied to the class as Metrics.InteractiveServerRenderMode, which ties
    /// this page to interactive server rendering without any markup directive.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Returns the framework's shared interactive server mode on every read, so the page runs
        /// over a server connection and its after-render interop calls are carried on it.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
