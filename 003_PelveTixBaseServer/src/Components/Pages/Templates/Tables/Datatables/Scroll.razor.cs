/*
 * Serves a fixed demo page. It renders a breadcrumb heading and two cards, each holding a table
 * with the same 8 columns and 30 rows, then hands the page to browser script after the first
 * interactive render. BuildRenderTree emits all of this as constant frames, so no C# code reads,
 * sorts or changes the table data. OnAfterRenderAsync runs its setup only once per component
 * instance: it imports a JavaScript module, stores the reference in a field, and then calls three
 * global functions, each awaited in turn. The nested attribute class makes the component render
 * interactively on the server, and that is what lets the lifecycle method reach the browser
 * through JS interop.
 */
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Tables.Datatables
{
    /// <summary>
    /// The route template has no parameters, so the page matches only this exact path. The
    /// attribute on the next line applies the nested render-mode class declared at the bottom of
    /// this class. Without an interactive render mode, a static server render would never call
    /// OnAfterRenderAsync, so the import and the three script calls would not happen.
    /// </summary>
    [Microsoft.AspNetCore.Components.Route("/blazor/templates/tables-datatables-scroll")]
    [Scroll.__PrivateComponentRenderModeAttribute]
    public class Scroll : Microsoft.AspNetCore.Components.ComponentBase
    {
        /// <summary>
        /// Null until the first render finishes its import call, then set once and never replaced.
        /// No member here calls functions through it; the three setup calls go through JsRuntime
        /// instead, so the field only keeps the module reference alive with the component.
        /// </summary>
        private Microsoft.JSInterop.IJSObjectReference _module;


        /// <summary>
        /// The framework's dependency injection fills this in before any lifecycle method runs,
        /// even though the property is private. That is why OnAfterRenderAsync uses it without a
        /// null check. Under interactive server rendering, each awaited call on it is a round trip
        /// to the browser over the live connection.
        /// </summary>
        [Microsoft.AspNetCore.Components.Inject]
        private Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Rendering is fully static: no field or parameter is read, and every call produces the
        /// same frames with the fixed sequence numbers 0 to 6. Blazor's diff pairs frames by these
        /// numbers, so when adding or reordering content keep each call site's number constant and
        /// increasing through the method. Because the markup strings are identical on every render,
        /// a re-render yields no DOM edits for this block, and it does not overwrite what client
        /// script later does inside it.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // This is the outer wrapper for the whole page. Only the CloseElement at the end of
            // the method closes it, so the breadcrumb and the card markup must stay between that
            // open and close.
            __builder.OpenElement(0, "div");
            // Attributes must follow OpenElement directly, before any child frame. container-fluid
            // is the Bootstrap full-width container, and it is the only attribute on the wrapper.
            __builder.AddAttribute(1, "class", "container-fluid");
            // PageBreadcrumb is a project layout component. Its parameters must be added between
            // this OpenComponent and the matching CloseComponent.
            __builder.OpenComponent<PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(2);
            // Parameter names are matched by string to that component's parameter properties. If
            // Title is renamed there without changing this string, setting parameters fails at
            // runtime. The cast to object selects the overload that takes an untyped value.
            __builder.AddComponentParameter(3, "Title", (object)"Scroll");
            // The same name-matching rule applies to SubTitle. Both values are fixed literals, so
            // the heading text never changes between renders.
            __builder.AddComponentParameter(4, "SubTitle", (object)"DataTables");
            // Ends the breadcrumb component; the wrapper div stays open for the card markup that
            // follows.
            __builder.CloseComponent();
            // Holds only two CRLF line breaks and four spaces carried over from the source layout.
            // It adds whitespace text between the breadcrumb and the card row and no content.
            __builder.AddMarkupContent(5, "\r\n\r\n    ");
            // The card grid is one raw markup string inserted as is, so any edit must be valid
            // HTML inside a verbatim string, where attribute quotes are doubled. Each card has a
            // header with a docs link that opens in a new tab, then a table; only the ids
            // vertical-scroll and horizontal-scroll and the w-100 class on the first tell the two
            // tables apart. Status is typed by hand to follow the sign of Change: -0.42% shows
            // Bearish with badge-soft-danger, +0.68% shows Bullish with badge-soft-success.
            // Changing a Change value therefore means changing its badge too, in both tables.
            __builder.AddMarkupContent(
                6,
                @"<div class=""row justify-content-center""><div class=""col-xxl-10""><div class=""card""><div class=""card-header justify-content-between""><h4 class=""card-title""> Vertical Scroll </h4>
                    <a href=""https://datatables.net/examples/basic_init/scroll_y"" target=""_blank"" class=""icon-link icon-link-hover link-primary fw-semibold"">View Docs <i class=""ti ti-arrow-right bi align-middle fs-lg""></i></a></div>

                <div class=""card-body""><table id=""vertical-scroll"" class=""table table-striped w-100 align-middle mb-0""><thead class=""thead-sm text-uppercase fs-xxs""><tr><th>Company</th>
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
                        <tr><td>Johnson & Johnson</td>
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
                        <tr><td>Procter & Gamble</td>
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
                        <tr><td>AT&T Inc.</td>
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
                        <tr><td>Merck & Co.</td>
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
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr></tbody></table></div></div> 

            <div class=""card""><div class=""card-header justify-content-between""><h4 class=""card-title""> Horizontal Scroll </h4>
                    <a href=""https://datatables.net/examples/basic_init/scroll_x"" target=""_blank"" class=""icon-link icon-link-hover link-primary fw-semibold"">View Docs <i class=""ti ti-arrow-right bi align-middle fs-lg""></i></a></div>

                <div class=""card-body""><table id=""horizontal-scroll"" class=""table table-striped align-middle mb-0""><thead class=""thead-sm text-uppercase fs-xxs""><tr><th>Company</th>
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
                        <tr><td>Johnson & Johnson</td>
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
                        <tr><td>Procter & Gamble</td>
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
                        <tr><td>AT&T Inc.</td>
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
                        <tr><td>Merck & Co.</td>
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
                            <td><span class=""badge badge-label badge-soft-success"">Bullish</span></td></tr></tbody></table></div></div></div></div>"
            );
            // Closes the container-fluid div opened with sequence 0. The markup at sequence 6
            // closes all of its own tags, ending with the two closing divs for the column and the
            // row, so this call pairs only with that first OpenElement.
            __builder.CloseElement();
        }

        /// <summary>
        /// Runs after each render has been applied to the browser DOM, which is the first point at
        /// which script can find the table elements. It is not called during prerendering. A routed
        /// page gets a new component instance when the user navigates away and back, so the
        /// one-time setup below runs again for each new visit.
        /// </summary>
        protected override async System.Threading.Tasks.Task OnAfterRenderAsync(bool firstRender)
        {
            // Later renders pass false and skip the whole block, so the import and the three calls
            // happen exactly once per instance. Without this gate, every re-render would repeat
            // the import and call all three functions again.
            if (firstRender)
            {
                // The identifier import is the browser's dynamic module import, and the returned
                // module is wrapped as an object reference. The path starts with a slash, so the
                // browser resolves it against the site root. Awaiting here means the module has
                // loaded and its top-level code has run before the next call. If loading fails,
                // the call throws a JSException and none of the three calls below run.
                Microsoft.JSInterop.IJSObjectReference module = await JsRuntime.InvokeAsync<Microsoft.JSInterop.IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/datatables-scroll.js");
                // Stores the reference for the life of the component. The three calls below do not
                // use it.
                this._module = module;
                // This call goes through JsRuntime, not _module, so the name is looked up on the
                // browser's global window object rather than among the module's exports. The
                // function must be globally reachable by this point or a JSException is thrown. It
                // gets no arguments, so nothing from this component is passed to it.
                await JsRuntime.InvokeVoidAsync("loadDataTableScroll");
                // Runs only after loadDataTableScroll has finished, because each call is awaited
                // in turn. If this call throws, loadApps is skipped and the exception surfaces
                // from this lifecycle method.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // Last in the sequence, so it runs only if the import and both earlier calls
                // succeeded. None of the calls returns data to C#, and finishing this method does
                // not by itself trigger another render.
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Applied to the Scroll class through the attribute placed above its declaration. Being
        /// private and nested, it is usable only inside Scroll. Deriving from RenderModeAttribute
        /// is what lets the framework read a render mode from the component type.
        /// </summary>
        private sealed class __PrivateComponentRenderModeAttribute
            : Microsoft.AspNetCore.Components.RenderModeAttribute
        {
            /// <summary>
            /// Static and get-only, so every read returns the built-in InteractiveServer mode. In
            /// that mode the component runs on the server, and its UI events and JS interop travel
            /// over a live connection to the browser.
            /// </summary>
            private static Microsoft.AspNetCore.Components.IComponentRenderMode ModeImpl { get => Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveServer; }
            /// <summary>
            /// The framework reads Mode to decide how to render Scroll. It forwards to ModeImpl, so
            /// ModeImpl's return value is the one place to change if the page needs a different
            /// render mode.
            /// </summary>
            public override Microsoft.AspNetCore.Components.IComponentRenderMode Mode { get => ModeImpl; }
        }
    }
}
