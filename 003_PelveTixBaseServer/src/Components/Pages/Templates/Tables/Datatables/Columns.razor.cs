/*
 * Renders a page at a fixed route showing a stock table built from two static arrays, then loads a
 * script module and calls global JavaScript functions once the table is in the browser.
 * BuildRenderTree places a PageBreadcrumb and one block of raw HTML from BuildCardMarkup inside a
 * container div. BuildCardMarkup writes one header cell per entry in Headers and one row per entry
 * in Rows, HTML-encoding each data text through AppendCell. OnAfterRenderAsync runs the script
 * calls only on the first render, after the markup exists.
 */
using System.Net;
using System.Text;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Tables.Datatables;

/// <summary>
/// The nested attribute gives this page the interactive server render mode, which is what lets
/// OnAfterRenderAsync and the JS interop calls run after the page is delivered.
/// </summary>
[Route("/blazor/templates/tables-datatables-columns")]
[Columns.InteractiveServerRenderModeAttribute]
public class Columns : ComponentBase
{
    /// <summary>
    /// The order here must match the order of the cells written per row in BuildCardMarkup: seven
    /// AppendCell calls and then the badge cell make eight cells for eight headers.
    /// </summary>
    private static readonly string[] Headers =
    {
        "Company", "Symbol", "Price", "Change", "Volume", "Market Cap", "Rating", "Status"
    };

    /// <summary>
    /// Each entry becomes one table row in array order, all 44 of them, with no sorting or
    /// deduplication, so repeated symbols such as INTC appear as separate rows. Prices, volumes and
    /// caps are preformatted strings and are shown exactly as written.
    /// </summary>
    private static readonly StockRow[] Rows =
    {
        new("Apple Inc.", "AAPL", "$2109.53", "-0.42%", "48,374,838", "$53.59B", "4.7", false),
        new("Microsoft Corp.", "MSFT", "$450.98", "-2.04%", "26,604,335", "$927.77B", "3.8", false),
        new("Alphabet Inc.", "GOOGL", "$2803.77", "+0.68%", "22,545,332", "$1.88T", "4.6", true),
        new("Amazon.com Inc.", "AMZN", "$3470.79", "+1.34%", "32,548,923", "$1.75T", "4.3", true),
        new("Meta Platforms", "META", "$395.68", "-0.76%", "21,134,438", "$1.06T", "4.2", false),
        new("Tesla Inc.", "TSLA", "$1034.48", "+2.04%", "18,622,988", "$1.08T", "5.0", true),
        new("NVIDIA Corp.", "NVDA", "$288.63", "+3.12%", "27,014,934", "$710.89B", "4.8", true),
        new("JPMorgan Chase", "JPM", "$158.47", "-0.23%", "13,523,487", "$464.93B", "3.9", false),
        new("Johnson & Johnson", "JNJ", "$174.89", "+0.45%", "12,789,456", "$457.43B", "4.1", true),
        new("Visa Inc.", "V", "$226.44", "+0.19%", "17,532,998", "$472.35B", "4.7", true),
        new("Walmart Inc.", "WMT", "$150.76", "+0.55%", "14,888,342", "$421.57B", "3.9", true),
        new("Procter & Gamble", "PG", "$136.44", "-0.21%", "9,563,721", "$338.56B", "4.5", false),
        new("UnitedHealth Group", "UNH", "$438.57", "+1.34%", "7,903,765", "$385.26B", "4.4", true),
        new("Home Depot", "HD", "$340.78", "+0.23%", "10,245,120", "$283.74B", "4.2", true),
        new("Mastercard Inc.", "MA", "$392.90", "-1.01%", "8,431,999", "$390.87B", "4.3", false),
        new("Pfizer Inc.", "PFE", "$45.22", "+2.07%", "15,345,324", "$252.53B", "4.0", true),
        new("Intel Corp.", "INTC", "$54.83", "-0.72%", "18,442,560", "$224.67B", "3.7", false),
        new("Coca-Cola Co.", "KO", "$59.63", "+0.11%", "19,870,902", "$255.45B", "4.4", true),
        new("Disney", "DIS", "$179.56", "-0.93%", "8,502,109", "$328.72B", "3.9", false),
        new("Cisco Systems", "CSCO", "$54.12", "+0.88%", "14,730,222", "$233.78B", "4.3", true),
        new("PepsiCo Inc.", "PEP", "$155.68", "+0.75%", "6,578,987", "$215.58B", "4.2", true),
        new("Verizon Communications", "VZ", "$50.74", "-0.67%", "16,346,523", "$205.38B", "3.8", false),
        new("AT&T Inc.", "T", "$22.51", "+1.22%", "27,528,906", "$161.83B", "4.0", true),
        new("AbbVie Inc.", "ABBV", "$148.13", "+1.15%", "9,582,210", "$259.78B", "4.5", true),
        new("Merck & Co.", "MRK", "$85.27", "-0.31%", "11,402,899", "$217.74B", "4.4", false),
        new("Lockheed Martin", "LMT", "$385.12", "+0.68%", "3,251,432", "$105.02B", "4.8", true),
        new("3M Company", "MMM", "$178.36", "-0.14%", "5,643,980", "$106.95B", "4.2", false),
        new("American Express", "AXP", "$160.95", "+0.88%", "7,125,347", "$146.57B", "4.4", true),
        new("McDonald's Corp.", "MCD", "$258.68", "+0.45%", "10,023,576", "$194.35B", "4.6", true),
        new("ExxonMobil", "XOM", "$62.32", "+0.12%", "15,658,723", "$264.59B", "4.0", true),
        new("Chevron Corp.", "CVX", "$172.94", "-0.11%", "8,203,474", "$318.75B", "4.5", false),
        new("Colgate-Palmolive", "CL", "$78.92", "+0.27%", "10,298,121", "$67.95B", "4.1", true),
        new("Abbott Laboratories", "ABT", "$119.93", "+0.51%", "7,287,634", "$209.33B", "4.6", true),
        new("NextEra Energy", "NEE", "$74.31", "-0.76%", "8,146,257", "$151.48B", "4.3", false),
        new("Danaher Corporation", "DHR", "$256.12", "+1.20%", "6,241,544", "$186.57B", "4.7", true),
        new("Raytheon Technologies", "RTX", "$89.45", "+0.81%", "10,123,556", "$133.83B", "4.4", true),
        new("Intel Corp.", "INTC", "$45.13", "-0.98%", "14,015,888", "$185.77B", "3.7", false),
        new("Target Corp.", "TGT", "$252.12", "+0.45%", "7,412,658", "$132.18B", "4.2", true),
        new("AbbVie", "ABBV", "$142.83", "+1.19%", "9,725,439", "$246.68B", "4.4", true),
        new("Philip Morris", "PM", "$98.21", "+0.35%", "10,653,122", "$157.56B", "4.3", true),
        new("General Dynamics", "GD", "$220.57", "+0.78%", "6,232,367", "$75.99B", "4.6", true),
        new("Johnson & Johnson", "JNJ", "$175.98", "+1.02%", "9,124,487", "$461.98B", "4.8", true),
        new("Biogen Inc.", "BIIB", "$273.62", "-0.56%", "5,890,444", "$41.88B", "4.0", false),
        new("Uber Technologies", "UBER", "$51.26", "+0.18%", "11,298,673", "$87.89B", "4.3", true)
    };

    /// <summary>
    /// Set by the framework before any lifecycle method runs, so OnAfterRenderAsync can use it
    /// without a null check.
    /// </summary>
    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// Assigned from the module import on first render. The three calls that follow go through
    /// JsRuntime rather than this reference, so they resolve against global functions.
    /// </summary>
    private IJSObjectReference? _module;

    /// <summary>
    /// Sequence numbers are fixed literals so the diffing algorithm matches the same frames on
    /// every render.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");
        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Show & Hide Columns");
        builder.AddComponentParameter(4, "SubTitle", "DataTables");
        builder.CloseComponent();
        // Markup content is inserted as raw HTML without encoding, which is why BuildCardMarkup
        // encodes every data string itself.
        builder.AddMarkupContent(5, BuildCardMarkup());
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // firstRender is true only on the first render of this instance, so the import and calls
        // run once, after the table element is in the DOM.
        if (firstRender)
        {
            // Awaiting the import before the calls ensures the module has loaded and run first. If
            // a named function is not defined, InvokeVoidAsync throws a JSException.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/datatables-show-hide-columns.js");
            await JsRuntime.InvokeVoidAsync("loadDataTableShowHideColumns");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// For 8 headers and 44 rows the result holds 8 th cells and 44 rows of 8 td cells each, in one
    /// string.
    /// </summary>
    private static string BuildCardMarkup()
    {
        var markup = new StringBuilder();
        markup.Append("<div class=\"row justify-content-center\"><div class=\"col-xxl-10\"><div class=\"card\">");
        markup.Append("<div class=\"card-header justify-content-between\"><h4 class=\"card-title\"> Example </h4>\r\n");
        markup.Append("<a href=\"https://datatables.net/examples/api/show_hide\" target=\"_blank\" class=\"icon-link icon-link-hover link-primary fw-semibold\">View Docs <i class=\"ti ti-arrow-right bi align-middle fs-lg\"></i></a></div>");
        markup.Append("<div class=\"card-body\"><table id=\"show-hide-column\" class=\"table table-striped dt-responsive align-middle mb-0\">");
        markup.Append("<thead class=\"thead-sm text-uppercase fs-xxs\"><tr>");
        foreach (var header in Headers)
        {
            // Headers pass through the same encoding as data cells, so a header containing an
            // ampersand or angle bracket stays valid markup.
            markup.Append("<th>").Append(WebUtility.HtmlEncode(header)).Append("</th>\r\n");
        }
        markup.Append("</tr></thead><tbody>");
        foreach (var row in Rows)
        {
            markup.Append("<tr>");
            AppendCell(markup, row.Company);
            AppendCell(markup, row.Symbol);
            AppendCell(markup, row.Price);
            AppendCell(markup, row.Change);
            AppendCell(markup, row.Volume);
            AppendCell(markup, row.MarketCap);
            // The star is appended before encoding, so a rating of "4.7" is written as the cell
            // text "4.7 ★".
            AppendCell(markup, row.Rating + " \u2605");
            // The badge cell is literal markup holding no data text, so it skips AppendCell. A
            // true IsBullish gives the success badge and false gives the danger badge.
            markup.Append(row.IsBullish
                ? "<td><span class=\"badge badge-label badge-soft-success\">Bullish</span></td>"
                : "<td><span class=\"badge badge-label badge-soft-danger\">Bearish</span></td>");
            // The line break only adds whitespace between rows and has no effect on the rendered
            // table.
            markup.Append("</tr>\r\n");
        }
        markup.Append("</tbody></table></div></div></div></div>");
        return markup.ToString();
    }

    private static void AppendCell(StringBuilder markup, string text)
    {
        // Encoding turns "AT&T Inc." into "AT&amp;T Inc.", so an ampersand or angle bracket in the
        // data cannot break the markup.
        markup.Append("<td>").Append(WebUtility.HtmlEncode(text)).Append("</td>\r\n");
    }

    /// <summary>
    /// The positional parameters follow the same order as Headers, which keeps each initializer in
    /// Rows readable against the column list.
    /// </summary>
    private sealed record StockRow(
        string Company,
        string Symbol,
        string Price,
        string Change,
        string Volume,
        string MarketCap,
        string Rating,
        bool IsBullish);

    /// <summary>
    /// Applying this subclass has the same effect as setting the interactive server render mode on
    /// the page.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
