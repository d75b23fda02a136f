/*
 * Serves a fixed page that shows a breadcrumb header and two hard-coded stock tables, then hands
 * control to browser script once the page is live. All output comes from BuildRenderTree. It emits
 * one wrapper div holding the breadcrumb component and a single markup frame with both tables. No
 * fields, parameters or bound data feed into it, so every render emits identical frames. After the
 * first interactive render, OnAfterRenderAsync imports a script module and then calls three
 * functions by name, one after another. The table markup must already be in the browser before any
 * script runs, and the import must finish before the calls.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Tables.Datatables
{
    /// <summary>
    /// Maps this component to one fixed address with no route parameters, so only this exact path
    /// matches and nothing is passed in from the URL. The page lives under /blazor, while the
    /// script it imports lives under /base. The two paths are set independently, so moving one does
    /// not move the other. The render mode attribute on the next line names the nested private
    /// class at the end of this type. C# lets the Attribute suffix be dropped, and the Basic.
    /// qualifier finds the class as a member of this component.
    /// </summary>
    [Route("/blazor/templates/tables-datatables-basic")]
    [Basic.InteractiveServerRenderMode]
    public class Basic : ComponentBase
    {
        /// <summary>
        /// Keeps the module reference returned by the dynamic import for the lifetime of this
        /// component instance. It is null until the import awaited in OnAfterRenderAsync completes.
        /// That method never runs during prerendering, so the field stays null for the whole
        /// prerendered pass. Any code that uses it must check for null or run after that first
        /// interactive render. Each new instance of the page gets its own reference, set again on
        /// that instance's first render.
        /// </summary>
        private IJSObjectReference _module;

        /// <summary>
        /// The framework's dependency injection fills this before any lifecycle method runs, so
        /// OnAfterRenderAsync can use it without a null check. The default! initializer only
        /// silences the nullable warning and is replaced by the injected value. Under interactive
        /// server rendering, each call through this runtime travels over the live connection and
        /// waits for the browser's reply. Each of the four calls below therefore costs a round
        /// trip, and they are made in sequence.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// Emits the whole page as a flat list of render frames, with the nesting of the calls
        /// giving the nesting of the output. The sequence numbers 0 through 6 are literals fixed to
        /// each call site. On later renders the diff matches old and new frames by these numbers,
        /// so each must stay constant for its call and increase in source order. Nothing here reads
        /// state, so a re-render produces the same frames and the diff finds nothing to change.
        /// Every OpenElement and OpenComponent needs a matching close before the method returns.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Opens the outer wrapper that encloses everything else on the page. It stays open
            // until the final CloseElement, so the breadcrumb, the whitespace and both tables
            // become its children, in that order.
            __builder.OpenElement(0, "div");
            // Attributes on an element must come right after OpenElement and before any child
            // frame. The builder throws if an attribute follows a child, so this call has to stay
            // ahead of the breadcrumb component below. The container-fluid class is the wrapper's
            // only attribute. Any further attribute must be added here, not after the children.
            __builder.AddAttribute(1, "class", "container-fluid");
            // Places the breadcrumb component as the wrapper's first child, using a fully
            // qualified type name so it needs no using directive. Values added between this call
            // and CloseComponent are passed as component parameters, not HTML attributes. They are
            // matched by name to the component's properties when it receives them. A misspelled
            // name is not caught at compile time; it fails at runtime when the parameters are
            // assigned.
            __builder.OpenComponent<PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(2);
            // Title is a constant string, so the breadcrumb gets the same value on every render.
            // Strings count as immutable for the framework's change check. If this page re-renders
            // with unchanged values, the breadcrumb is not handed new parameters and does not
            // re-render because of this page.
            __builder.AddComponentParameter(3, "Title", "Basic");
            // SubTitle is the second constant input to the breadcrumb. Together with Title it is
            // everything the breadcrumb receives from this page. It has a sequence number of its
            // own, so both parameters stay distinct in the diff.
            __builder.AddComponentParameter(4, "SubTitle", "DataTables");
            // Ends the breadcrumb's frame. Anything added after this is a sibling inside the
            // wrapper rather than another parameter. No child content is given, so the breadcrumb
            // renders only from its two parameters.
            __builder.CloseComponent();
            // Adds a fixed run of line breaks and spaces as a separate sibling between the
            // breadcrumb and the tables. It is plain whitespace between the two, so changing or
            // dropping it affects only the served text, not the structure. It keeps its own
            // sequence number, distinct from the table markup that follows.
            __builder.AddMarkupContent(5, "\r\n\r\n    ");
            // Both tables are raw markup added in one frame, so the renderer never diffs them and
            // does not escape them. Ampersands must stay written as &amp; and quotes doubled as ""
            // for the verbatim string. Both tables carry data-tables="basic", so anything that
            // selects tables by that value treats them alike. Each table has 44 body rows of 8
            // cells each. In the second table the grouped header row has four cells with colspan
            // 2, so 4 × 2 = 8 lines up with the 8 leaf headers and the 8 cells per row. Adding or
            // removing a column means changing both header rows and every row in both tables. No
            // cell has a separate sort or filter value, so sorting and searching can only work
            // from the displayed text such as "$2109.53", "48,374,838" or "4.7 ★".
            __builder.AddMarkupContent(6, @"<div class=""row justify-content-center""><div class=""col-xxl-10""><div class=""card""><div class=""card-header justify-content-between""><h4 class=""card-title""> Basic DataTable </h4>
                    <a href=""https://datatables.net/examples/basic_init/zero_configuration"" target=""_blank"" class=""icon-link icon-link-hover link-primary fw-semibold"">View Docs <i class=""ti ti-arrow-right bi align-middle fs-lg""></i></a></div>

                <div class=""card-body""><table data-tables=""basic"" class=""table table-striped dt-responsive align-middle mb-0""><thead class=""thead-sm text-uppercase fs-xxs""><tr><th>Company</th>
                            <th>Symbol</th>
                            <th>Price</th>
                            <th>Change</th>
                            <th>Volume</th>
                            <th>Market Cap</th>
                            <th>Rating</th>
                            <th>Status</th></tr></thead>
                        <tbody><tr><td>Apple Inc.</td>
                            <td>AAPL</td>
                            <td>$2109.53</td>
                            <td>-0.42%</td>
                            <td>48,374,838</td>
                            <td>$53.59B</td>
                            <td>4.7 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Microsoft Corp.</td>
                            <td>MSFT</td>
                            <td>$450.98</td>
                            <td>-2.04%</td>
                            <td>26,604,335</td>
                            <td>$927.77B</td>
                            <td>3.8 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Alphabet Inc.</td>
                            <td>GOOGL</td>
                            <td>$2803.77</td>
                            <td>+0.68%</td>
                            <td>22,545,332</td>
                            <td>$1.88T</td>
                            <td>4.6 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Amazon.com Inc.</td>
                            <td>AMZN</td>
                            <td>$3470.79</td>
                            <td>+1.34%</td>
                            <td>32,548,923</td>
                            <td>$1.75T</td>
                            <td>4.3 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Meta Platforms</td>
                            <td>META</td>
                            <td>$395.68</td>
                            <td>-0.76%</td>
                            <td>21,134,438</td>
                            <td>$1.06T</td>
                            <td>4.2 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Tesla Inc.</td>
                            <td>TSLA</td>
                            <td>$1034.48</td>
                            <td>+2.04%</td>
                            <td>18,622,988</td>
                            <td>$1.08T</td>
                            <td>5.0 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>NVIDIA Corp.</td>
                            <td>NVDA</td>
                            <td>$288.63</td>
                            <td>+3.12%</td>
                            <td>27,014,934</td>
                            <td>$710.89B</td>
                            <td>4.8 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>JPMorgan Chase</td>
                            <td>JPM</td>
                            <td>$158.47</td>
                            <td>-0.23%</td>
                            <td>13,523,487</td>
                            <td>$464.93B</td>
                            <td>3.9 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Johnson &amp; Johnson</td>
                            <td>JNJ</td>
                            <td>$174.89</td>
                            <td>+0.45%</td>
                            <td>12,789,456</td>
                            <td>$457.43B</td>
                            <td>4.1 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Visa Inc.</td>
                            <td>V</td>
                            <td>$226.44</td>
                            <td>+0.19%</td>
                            <td>17,532,998</td>
                            <td>$472.35B</td>
                            <td>4.7 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Walmart Inc.</td>
                            <td>WMT</td>
                            <td>$150.76</td>
                            <td>+0.55%</td>
                            <td>14,888,342</td>
                            <td>$421.57B</td>
                            <td>3.9 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Procter &amp; Gamble</td>
                            <td>PG</td>
                            <td>$136.44</td>
                            <td>-0.21%</td>
                            <td>9,563,721</td>
                            <td>$338.56B</td>
                            <td>4.5 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>UnitedHealth Group</td>
                            <td>UNH</td>
                            <td>$438.57</td>
                            <td>+1.34%</td>
                            <td>7,903,765</td>
                            <td>$385.26B</td>
                            <td>4.4 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Home Depot</td>
                            <td>HD</td>
                            <td>$340.78</td>
                            <td>+0.23%</td>
                            <td>10,245,120</td>
                            <td>$283.74B</td>
                            <td>4.2 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Mastercard Inc.</td>
                            <td>MA</td>
                            <td>$392.90</td>
                            <td>-1.01%</td>
                            <td>8,431,999</td>
                            <td>$390.87B</td>
                            <td>4.3 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Pfizer Inc.</td>
                            <td>PFE</td>
                            <td>$45.22</td>
                            <td>+2.07%</td>
                            <td>15,345,324</td>
                            <td>$252.53B</td>
                            <td>4.0 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Intel Corp.</td>
                            <td>INTC</td>
                            <td>$54.83</td>
                            <td>-0.72%</td>
                            <td>18,442,560</td>
                            <td>$224.67B</td>
                            <td>3.7 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Coca-Cola Co.</td>
                            <td>KO</td>
                            <td>$59.63</td>
                            <td>+0.11%</td>
                            <td>19,870,902</td>
                            <td>$255.45B</td>
                            <td>4.4 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Disney</td>
                            <td>DIS</td>
                            <td>$179.56</td>
                            <td>-0.93%</td>
                            <td>8,502,109</td>
                            <td>$328.72B</td>
                            <td>3.9 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Cisco Systems</td>
                            <td>CSCO</td>
                            <td>$54.12</td>
                            <td>+0.88%</td>
                            <td>14,730,222</td>
                            <td>$233.78B</td>
                            <td>4.3 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>PepsiCo Inc.</td>
                            <td>PEP</td>
                            <td>$155.68</td>
                            <td>+0.75%</td>
                            <td>6,578,987</td>
                            <td>$215.58B</td>
                            <td>4.2 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Verizon Communications</td>
                            <td>VZ</td>
                            <td>$50.74</td>
                            <td>-0.67%</td>
                            <td>16,346,523</td>
                            <td>$205.38B</td>
                            <td>3.8 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>AT&amp;T Inc.</td>
                            <td>T</td>
                            <td>$22.51</td>
                            <td>+1.22%</td>
                            <td>27,528,906</td>
                            <td>$161.83B</td>
                            <td>4.0 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>

                        <tr><td>AbbVie Inc.</td>
                            <td>ABBV</td>
                            <td>$148.13</td>
                            <td>+1.15%</td>
                            <td>9,582,210</td>
                            <td>$259.78B</td>
                            <td>4.5 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Merck &amp; Co.</td>
                            <td>MRK</td>
                            <td>$85.27</td>
                            <td>-0.31%</td>
                            <td>11,402,899</td>
                            <td>$217.74B</td>
                            <td>4.4 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Lockheed Martin</td>
                            <td>LMT</td>
                            <td>$385.12</td>
                            <td>+0.68%</td>
                            <td>3,251,432</td>
                            <td>$105.02B</td>
                            <td>4.8 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>3M Company</td>
                            <td>MMM</td>
                            <td>$178.36</td>
                            <td>-0.14%</td>
                            <td>5,643,980</td>
                            <td>$106.95B</td>
                            <td>4.2 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>American Express</td>
                            <td>AXP</td>
                            <td>$160.95</td>
                            <td>+0.88%</td>
                            <td>7,125,347</td>
                            <td>$146.57B</td>
                            <td>4.4 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>McDonald's Corp.</td>
                            <td>MCD</td>
                            <td>$258.68</td>
                            <td>+0.45%</td>
                            <td>10,023,576</td>
                            <td>$194.35B</td>
                            <td>4.6 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>ExxonMobil</td>
                            <td>XOM</td>
                            <td>$62.32</td>
                            <td>+0.12%</td>
                            <td>15,658,723</td>
                            <td>$264.59B</td>
                            <td>4.0 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Chevron Corp.</td>
                            <td>CVX</td>
                            <td>$172.94</td>
                            <td>-0.11%</td>
                            <td>8,203,474</td>
                            <td>$318.75B</td>
                            <td>4.5 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Colgate-Palmolive</td>
                            <td>CL</td>
                            <td>$78.92</td>
                            <td>+0.27%</td>
                            <td>10,298,121</td>
                            <td>$67.95B</td>
                            <td>4.1 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Abbott Laboratories</td>
                            <td>ABT</td>
                            <td>$119.93</td>
                            <td>+0.51%</td>
                            <td>7,287,634</td>
                            <td>$209.33B</td>
                            <td>4.6 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>NextEra Energy</td>
                            <td>NEE</td>
                            <td>$74.31</td>
                            <td>-0.76%</td>
                            <td>8,146,257</td>
                            <td>$151.48B</td>
                            <td>4.3 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Danaher Corporation</td>
                            <td>DHR</td>
                            <td>$256.12</td>
                            <td>+1.20%</td>
                            <td>6,241,544</td>
                            <td>$186.57B</td>
                            <td>4.7 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Raytheon Technologies</td>
                            <td>RTX</td>
                            <td>$89.45</td>
                            <td>+0.81%</td>
                            <td>10,123,556</td>
                            <td>$133.83B</td>
                            <td>4.4 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Intel Corp.</td>
                            <td>INTC</td>
                            <td>$45.13</td>
                            <td>-0.98%</td>
                            <td>14,015,888</td>
                            <td>$185.77B</td>
                            <td>3.7 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Target Corp.</td>
                            <td>TGT</td>
                            <td>$252.12</td>
                            <td>+0.45%</td>
                            <td>7,412,658</td>
                            <td>$132.18B</td>
                            <td>4.2 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>AbbVie</td>
                            <td>ABBV</td>
                            <td>$142.83</td>
                            <td>+1.19%</td>
                            <td>9,725,439</td>
                            <td>$246.68B</td>
                            <td>4.4 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Philip Morris</td>
                            <td>PM</td>
                            <td>$98.21</td>
                            <td>+0.35%</td>
                            <td>10,653,122</td>
                            <td>$157.56B</td>
                            <td>4.3 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>General Dynamics</td>
                            <td>GD</td>
                            <td>$220.57</td>
                            <td>+0.78%</td>
                            <td>6,232,367</td>
                            <td>$75.99B</td>
                            <td>4.6 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Johnson &amp; Johnson</td>
                            <td>JNJ</td>
                            <td>$175.98</td>
                            <td>+1.02%</td>
                            <td>9,124,487</td>
                            <td>$461.98B</td>
                            <td>4.8 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Biogen Inc.</td>
                            <td>BIIB</td>
                            <td>$273.62</td>
                            <td>-0.56%</td>
                            <td>5,890,444</td>
                            <td>$41.88B</td>
                            <td>4.0 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Uber Technologies</td>
                            <td>UBER</td>
                            <td>$51.26</td>
                            <td>+0.18%</td>
                            <td>11,298,673</td>
                            <td>$87.89B</td>
                            <td>4.3 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr></tbody></table></div></div> 

            <div class=""card""><div class=""card-header justify-content-between""><h4 class=""card-title""> Complex Header </h4>
                    <a href=""https://datatables.net/examples/advanced_init/complex_header"" target=""_blank"" class=""icon-link icon-link-hover link-primary fw-semibold"">View Docs <i class=""ti ti-arrow-right bi align-middle fs-lg""></i></a></div>

                <div class=""card-body""><table data-tables=""basic"" class=""table table-bordered dt-responsive align-middle mb-0""><thead class=""thead-sm text-uppercase fs-xxs""><tr><th colspan=""2"">Company Info</th>
                            <th colspan=""2"">Rate</th>
                            <th colspan=""2"">More</th>
                            <th colspan=""2"">Other</th></tr>
                        <tr><th>Company</th>
                            <th>Symbol</th>
                            <th>Price</th>
                            <th>Change</th>
                            <th>Volume</th>
                            <th>Market Cap</th>
                            <th>Rating</th>
                            <th>Status</th></tr></thead>
                        <tbody><tr><td>Apple Inc.</td>
                            <td>AAPL</td>
                            <td>$2109.53</td>
                            <td>-0.42%</td>
                            <td>48,374,838</td>
                            <td>$53.59B</td>
                            <td>4.7 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Microsoft Corp.</td>
                            <td>MSFT</td>
                            <td>$450.98</td>
                            <td>-2.04%</td>
                            <td>26,604,335</td>
                            <td>$927.77B</td>
                            <td>3.8 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Alphabet Inc.</td>
                            <td>GOOGL</td>
                            <td>$2803.77</td>
                            <td>+0.68%</td>
                            <td>22,545,332</td>
                            <td>$1.88T</td>
                            <td>4.6 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Amazon.com Inc.</td>
                            <td>AMZN</td>
                            <td>$3470.79</td>
                            <td>+1.34%</td>
                            <td>32,548,923</td>
                            <td>$1.75T</td>
                            <td>4.3 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Meta Platforms</td>
                            <td>META</td>
                            <td>$395.68</td>
                            <td>-0.76%</td>
                            <td>21,134,438</td>
                            <td>$1.06T</td>
                            <td>4.2 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Tesla Inc.</td>
                            <td>TSLA</td>
                            <td>$1034.48</td>
                            <td>+2.04%</td>
                            <td>18,622,988</td>
                            <td>$1.08T</td>
                            <td>5.0 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>NVIDIA Corp.</td>
                            <td>NVDA</td>
                            <td>$288.63</td>
                            <td>+3.12%</td>
                            <td>27,014,934</td>
                            <td>$710.89B</td>
                            <td>4.8 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>JPMorgan Chase</td>
                            <td>JPM</td>
                            <td>$158.47</td>
                            <td>-0.23%</td>
                            <td>13,523,487</td>
                            <td>$464.93B</td>
                            <td>3.9 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Johnson &amp; Johnson</td>
                            <td>JNJ</td>
                            <td>$174.89</td>
                            <td>+0.45%</td>
                            <td>12,789,456</td>
                            <td>$457.43B</td>
                            <td>4.1 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Visa Inc.</td>
                            <td>V</td>
                            <td>$226.44</td>
                            <td>+0.19%</td>
                            <td>17,532,998</td>
                            <td>$472.35B</td>
                            <td>4.7 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Walmart Inc.</td>
                            <td>WMT</td>
                            <td>$150.76</td>
                            <td>+0.55%</td>
                            <td>14,888,342</td>
                            <td>$421.57B</td>
                            <td>3.9 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Procter &amp; Gamble</td>
                            <td>PG</td>
                            <td>$136.44</td>
                            <td>-0.21%</td>
                            <td>9,563,721</td>
                            <td>$338.56B</td>
                            <td>4.5 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>UnitedHealth Group</td>
                            <td>UNH</td>
                            <td>$438.57</td>
                            <td>+1.34%</td>
                            <td>7,903,765</td>
                            <td>$385.26B</td>
                            <td>4.4 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Home Depot</td>
                            <td>HD</td>
                            <td>$340.78</td>
                            <td>+0.23%</td>
                            <td>10,245,120</td>
                            <td>$283.74B</td>
                            <td>4.2 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Mastercard Inc.</td>
                            <td>MA</td>
                            <td>$392.90</td>
                            <td>-1.01%</td>
                            <td>8,431,999</td>
                            <td>$390.87B</td>
                            <td>4.3 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Pfizer Inc.</td>
                            <td>PFE</td>
                            <td>$45.22</td>
                            <td>+2.07%</td>
                            <td>15,345,324</td>
                            <td>$252.53B</td>
                            <td>4.0 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Intel Corp.</td>
                            <td>INTC</td>
                            <td>$54.83</td>
                            <td>-0.72%</td>
                            <td>18,442,560</td>
                            <td>$224.67B</td>
                            <td>3.7 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Coca-Cola Co.</td>
                            <td>KO</td>
                            <td>$59.63</td>
                            <td>+0.11%</td>
                            <td>19,870,902</td>
                            <td>$255.45B</td>
                            <td>4.4 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Disney</td>
                            <td>DIS</td>
                            <td>$179.56</td>
                            <td>-0.93%</td>
                            <td>8,502,109</td>
                            <td>$328.72B</td>
                            <td>3.9 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Cisco Systems</td>
                            <td>CSCO</td>
                            <td>$54.12</td>
                            <td>+0.88%</td>
                            <td>14,730,222</td>
                            <td>$233.78B</td>
                            <td>4.3 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>PepsiCo Inc.</td>
                            <td>PEP</td>
                            <td>$155.68</td>
                            <td>+0.75%</td>
                            <td>6,578,987</td>
                            <td>$215.58B</td>
                            <td>4.2 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Verizon Communications</td>
                            <td>VZ</td>
                            <td>$50.74</td>
                            <td>-0.67%</td>
                            <td>16,346,523</td>
                            <td>$205.38B</td>
                            <td>3.8 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>AT&amp;T Inc.</td>
                            <td>T</td>
                            <td>$22.51</td>
                            <td>+1.22%</td>
                            <td>27,528,906</td>
                            <td>$161.83B</td>
                            <td>4.0 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>

                        <tr><td>AbbVie Inc.</td>
                            <td>ABBV</td>
                            <td>$148.13</td>
                            <td>+1.15%</td>
                            <td>9,582,210</td>
                            <td>$259.78B</td>
                            <td>4.5 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Merck &amp; Co.</td>
                            <td>MRK</td>
                            <td>$85.27</td>
                            <td>-0.31%</td>
                            <td>11,402,899</td>
                            <td>$217.74B</td>
                            <td>4.4 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Lockheed Martin</td>
                            <td>LMT</td>
                            <td>$385.12</td>
                            <td>+0.68%</td>
                            <td>3,251,432</td>
                            <td>$105.02B</td>
                            <td>4.8 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>3M Company</td>
                            <td>MMM</td>
                            <td>$178.36</td>
                            <td>-0.14%</td>
                            <td>5,643,980</td>
                            <td>$106.95B</td>
                            <td>4.2 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>American Express</td>
                            <td>AXP</td>
                            <td>$160.95</td>
                            <td>+0.88%</td>
                            <td>7,125,347</td>
                            <td>$146.57B</td>
                            <td>4.4 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>McDonald's Corp.</td>
                            <td>MCD</td>
                            <td>$258.68</td>
                            <td>+0.45%</td>
                            <td>10,023,576</td>
                            <td>$194.35B</td>
                            <td>4.6 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>ExxonMobil</td>
                            <td>XOM</td>
                            <td>$62.32</td>
                            <td>+0.12%</td>
                            <td>15,658,723</td>
                            <td>$264.59B</td>
                            <td>4.0 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Chevron Corp.</td>
                            <td>CVX</td>
                            <td>$172.94</td>
                            <td>-0.11%</td>
                            <td>8,203,474</td>
                            <td>$318.75B</td>
                            <td>4.5 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Colgate-Palmolive</td>
                            <td>CL</td>
                            <td>$78.92</td>
                            <td>+0.27%</td>
                            <td>10,298,121</td>
                            <td>$67.95B</td>
                            <td>4.1 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Abbott Laboratories</td>
                            <td>ABT</td>
                            <td>$119.93</td>
                            <td>+0.51%</td>
                            <td>7,287,634</td>
                            <td>$209.33B</td>
                            <td>4.6 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>NextEra Energy</td>
                            <td>NEE</td>
                            <td>$74.31</td>
                            <td>-0.76%</td>
                            <td>8,146,257</td>
                            <td>$151.48B</td>
                            <td>4.3 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Danaher Corporation</td>
                            <td>DHR</td>
                            <td>$256.12</td>
                            <td>+1.20%</td>
                            <td>6,241,544</td>
                            <td>$186.57B</td>
                            <td>4.7 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Raytheon Technologies</td>
                            <td>RTX</td>
                            <td>$89.45</td>
                            <td>+0.81%</td>
                            <td>10,123,556</td>
                            <td>$133.83B</td>
                            <td>4.4 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Intel Corp.</td>
                            <td>INTC</td>
                            <td>$45.13</td>
                            <td>-0.98%</td>
                            <td>14,015,888</td>
                            <td>$185.77B</td>
                            <td>3.7 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Target Corp.</td>
                            <td>TGT</td>
                            <td>$252.12</td>
                            <td>+0.45%</td>
                            <td>7,412,658</td>
                            <td>$132.18B</td>
                            <td>4.2 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>AbbVie</td>
                            <td>ABBV</td>
                            <td>$142.83</td>
                            <td>+1.19%</td>
                            <td>9,725,439</td>
                            <td>$246.68B</td>
                            <td>4.4 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Philip Morris</td>
                            <td>PM</td>
                            <td>$98.21</td>
                            <td>+0.35%</td>
                            <td>10,653,122</td>
                            <td>$157.56B</td>
                            <td>4.3 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>General Dynamics</td>
                            <td>GD</td>
                            <td>$220.57</td>
                            <td>+0.78%</td>
                            <td>6,232,367</td>
                            <td>$75.99B</td>
                            <td>4.6 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Johnson &amp; Johnson</td>
                            <td>JNJ</td>
                            <td>$175.98</td>
                            <td>+1.02%</td>
                            <td>9,124,487</td>
                            <td>$461.98B</td>
                            <td>4.8 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr>
                        <tr><td>Biogen Inc.</td>
                            <td>BIIB</td>
                            <td>$273.62</td>
                            <td>-0.56%</td>
                            <td>5,890,444</td>
                            <td>$41.88B</td>
                            <td>4.0 ★</td>
                            <td><span class=""badge badge-label badge-soft-danger"">Bearish</span></td></tr>
                        <tr><td>Uber Technologies</td>
                            <td>UBER</td>
                            <td>$51.26</td>
                            <td>+0.18%</td>
                            <td>11,298,673</td>
                            <td>$87.89B</td>
                            <td>4.3 ★</td>
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr></tbody></table></div></div></div></div>");
            // Closes the wrapper opened first in this method. The builder only pairs OpenElement
            // with CloseElement calls and does not look at tags inside a markup string. So the
            // string above must balance its own tags, which it does by ending with the closing
            // tags for its card body, card, column and row divs. An unbalanced edit inside the
            // string would not be reported here; it would only show up as wrong nesting in the
            // browser.
            __builder.CloseElement();
        }
	
        /// <summary>
        /// Runs after each render of this component that reaches the browser. Under the interactive
        /// server mode it is not called during prerendering. The JS calls below therefore happen
        /// only once the live connection exists and the interactive render has put the table
        /// elements in the DOM. Finishing this method does not trigger another render by itself,
        /// and nothing here changes rendered state. Any change the script makes to the tables
        /// therefore happens outside the render tree.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // firstRender is true only for the first render of this component instance, so the
            // import and the three calls run once per instance. Navigating away and back creates a
            // new instance, which runs them all again. The browser caches a module by URL and does
            // not re-run its top-level code on a second import of the same path. The three named
            // calls, however, are made again on every new instance.
            if (firstRender)
            {
                // Passing the identifier "import" makes the framework perform a browser dynamic
                // import of the path and return a reference to the loaded module. The leading
                // slash means the path is resolved from the site root, not from the page's own
                // address. The await holds the three calls below until the module has loaded and
                // its top-level code has run. If the file cannot be fetched or parsed, this throws
                // a JSException and none of the later calls run.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import",
                    "/base/inspinia-blazor/js/templates/datatables-basic.js");
                // Called on the runtime rather than on _module, so the name is looked up from the
                // browser's global scope, not from the module's exports. A function of this name
                // must be reachable there by the time this runs, or the call throws a JSException.
                // It comes after the markup is in the DOM, which is why it sits here and not in
                // rendering. If the function returns a promise, the call waits for it, so
                // asynchronous setup finishes before the next call starts.
                await JsRuntime.InvokeVoidAsync("loadDataTableBasic");
                // Starts only after the previous call has returned or its promise has settled, so
                // it sees whatever that call left on the page. Its name is resolved from the
                // global scope in the same way. A JavaScript error here comes back as a
                // JSException, which ends this method and keeps loadApps from running.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // Last of the three calls, made in this fixed order on every first render of a new
                // instance of this page. Its name is also looked up globally. An exception from
                // any of these awaits leaves OnAfterRenderAsync unhandled. Blazor treats that as a
                // fatal error for the interactive server circuit running the page.
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Supplies the render mode named by the attribute on this class. RenderModeAttribute is
        /// abstract and exposes the mode through the Mode property, so subclassing it lets a
        /// component name its mode as an attribute. This class is private and sealed, so only this
        /// component can apply it and no subclass can override the returned mode.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// Returns the framework's InteractiveServer mode, which has prerendering on by
            /// default. The page is first rendered on the server to static HTML, with no JS interop
            /// available. It is then rendered again interactively over the live connection, and
            /// only that second pass calls OnAfterRenderAsync. Both passes run BuildRenderTree, so
            /// the markup must not depend on anything that exists in only one of them.
            /// </summary>
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
