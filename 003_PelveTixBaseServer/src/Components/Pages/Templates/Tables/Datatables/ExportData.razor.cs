/*
 * Builds a page with two identical stock tables as one static HTML string, then loads a JavaScript
 * module and calls browser-side functions that act on those tables after the first render.
 * BuildCard turns the shared Columns and Stocks arrays into one card with a table, and
 * TablesMarkup joins two such cards once, during static initialization. BuildRenderTree places a
 * breadcrumb and that prebuilt markup inside a container. OnAfterRenderAsync then runs the script
 * calls once, when the table elements are already in the page. The component is tied to
 * interactive server rendering through its nested attribute class.
 */
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Tables.Datatables;

/// <summary>
/// Serves the page at this route; the attribute below, defined at the end of the class, selects
/// server interactivity for it.
/// </summary>
[Route("/blazor/templates/tables-datatables-export-data")]
[ExportData.InteractiveServerRenderModeAttribute]
public class ExportData : ComponentBase
{
    /// <summary>
    /// Header order must match the row indexes BuildCard reads: fields 0 to 5 are copied as-is,
    /// field 6 is the rating and field 7 the status.
    /// </summary>
    private static readonly string[] Columns =
    {
        "Company", "Symbol", "Price", "Change", "Volume", "Market Cap", "Rating", "Status"
    };

    // Company, symbol, price, change, volume, market cap, rating, status
    private static readonly string[][] Stocks =
    {
        new[] { "Apple Inc.", "AAPL", "$2109.53", "-0.42%", "48,374,838", "$53.59B", "4.7", "Bearish" },
        new[] { "Microsoft Corp.", "MSFT", "$450.98", "-2.04%", "26,604,335", "$927.77B", "3.8", "Bearish" },
        new[] { "Alphabet Inc.", "GOOGL", "$2803.77", "+0.68%", "22,545,332", "$1.88T", "4.6", "Bullish" },
        new[] { "Amazon.com Inc.", "AMZN", "$3470.79", "+1.34%", "32,548,923", "$1.75T", "4.3", "Bullish" },
        new[] { "Meta Platforms", "META", "$395.68", "-0.76%", "21,134,438", "$1.06T", "4.2", "Bearish" },
        new[] { "Tesla Inc.", "TSLA", "$1034.48", "+2.04%", "18,622,988", "$1.08T", "5.0", "Bullish" },
        new[] { "NVIDIA Corp.", "NVDA", "$288.63", "+3.12%", "27,014,934", "$710.89B", "4.8", "Bullish" },
        new[] { "JPMorgan Chase", "JPM", "$158.47", "-0.23%", "13,523,487", "$464.93B", "3.9", "Bearish" },
        new[] { "Johnson & Johnson", "JNJ", "$174.89", "+0.45%", "12,789,456", "$457.43B", "4.1", "Bullish" },
        new[] { "Visa Inc.", "V", "$226.44", "+0.19%", "17,532,998", "$472.35B", "4.7", "Bullish" },
        new[] { "Walmart Inc.", "WMT", "$150.76", "+0.55%", "14,888,342", "$421.57B", "3.9", "Bullish" },
        new[] { "Procter & Gamble", "PG", "$136.44", "-0.21%", "9,563,721", "$338.56B", "4.5", "Bearish" },
        new[] { "UnitedHealth Group", "UNH", "$438.57", "+1.34%", "7,903,765", "$385.26B", "4.4", "Bullish" },
        new[] { "Home Depot", "HD", "$340.78", "+0.23%", "10,245,120", "$283.74B", "4.2", "Bullish" },
        new[] { "Mastercard Inc.", "MA", "$392.90", "-1.01%", "8,431,999", "$390.87B", "4.3", "Bearish" },
        new[] { "Pfizer Inc.", "PFE", "$45.22", "+2.07%", "15,345,324", "$252.53B", "4.0", "Bullish" },
        new[] { "Intel Corp.", "INTC", "$54.83", "-0.72%", "18,442,560", "$224.67B", "3.7", "Bearish" },
        new[] { "Coca-Cola Co.", "KO", "$59.63", "+0.11%", "19,870,902", "$255.45B", "4.4", "Bullish" },
        new[] { "Disney", "DIS", "$179.56", "-0.93%", "8,502,109", "$328.72B", "3.9", "Bearish" },
        new[] { "Cisco Systems", "CSCO", "$54.12", "+0.88%", "14,730,222", "$233.78B", "4.3", "Bullish" },
        new[] { "PepsiCo Inc.", "PEP", "$155.68", "+0.75%", "6,578,987", "$215.58B", "4.2", "Bullish" },
        new[] { "Verizon Communications", "VZ", "$50.74", "-0.67%", "16,346,523", "$205.38B", "3.8", "Bearish" },
        new[] { "AT&T Inc.", "T", "$22.51", "+1.22%", "27,528,906", "$161.83B", "4.0", "Bullish" },
        new[] { "AbbVie Inc.", "ABBV", "$148.13", "+1.15%", "9,582,210", "$259.78B", "4.5", "Bullish" },
        new[] { "Merck & Co.", "MRK", "$85.27", "-0.31%", "11,402,899", "$217.74B", "4.4", "Bearish" },
        new[] { "Lockheed Martin", "LMT", "$385.12", "+0.68%", "3,251,432", "$105.02B", "4.8", "Bullish" },
        new[] { "3M Company", "MMM", "$178.36", "-0.14%", "5,643,980", "$106.95B", "4.2", "Bearish" },
        new[] { "American Express", "AXP", "$160.95", "+0.88%", "7,125,347", "$146.57B", "4.4", "Bullish" },
        new[] { "McDonald's Corp.", "MCD", "$258.68", "+0.45%", "10,023,576", "$194.35B", "4.6", "Bullish" },
        new[] { "ExxonMobil", "XOM", "$62.32", "+0.12%", "15,658,723", "$264.59B", "4.0", "Bullish" },
        new[] { "Chevron Corp.", "CVX", "$172.94", "-0.11%", "8,203,474", "$318.75B", "4.5", "Bearish" },
        new[] { "Colgate-Palmolive", "CL", "$78.92", "+0.27%", "10,298,121", "$67.95B", "4.1", "Bullish" },
        new[] { "Abbott Laboratories", "ABT", "$119.93", "+0.51%", "7,287,634", "$209.33B", "4.6", "Bullish" },
        new[] { "NextEra Energy", "NEE", "$74.31", "-0.76%", "8,146,257", "$151.48B", "4.3", "Bearish" },
        new[] { "Danaher Corporation", "DHR", "$256.12", "+1.20%", "6,241,544", "$186.57B", "4.7", "Bullish" },
        new[] { "Raytheon Technologies", "RTX", "$89.45", "+0.81%", "10,123,556", "$133.83B", "4.4", "Bullish" },
        new[] { "Intel Corp.", "INTC", "$45.13", "-0.98%", "14,015,888", "$185.77B", "3.7", "Bearish" },
        new[] { "Target Corp.", "TGT", "$252.12", "+0.45%", "7,412,658", "$132.18B", "4.2", "Bullish" },
        new[] { "AbbVie", "ABBV", "$142.83", "+1.19%", "9,725,439", "$246.68B", "4.4", "Bullish" },
        new[] { "Philip Morris", "PM", "$98.21", "+0.35%", "10,653,122", "$157.56B", "4.3", "Bullish" },
        new[] { "General Dynamics", "GD", "$220.57", "+0.78%", "6,232,367", "$75.99B", "4.6", "Bullish" },
        new[] { "Johnson & Johnson", "JNJ", "$175.98", "+1.02%", "9,124,487", "$461.98B", "4.8", "Bullish" },
        new[] { "Biogen Inc.", "BIIB", "$273.62", "-0.56%", "5,890,444", "$41.88B", "4.0", "Bearish" },
        new[] { "Uber Technologies", "UBER", "$51.26", "+0.18%", "11,298,673", "$87.89B", "4.3", "Bullish" },
    };

    /// <summary>
    /// Static initializers run in textual order, so Columns and Stocks are already filled when
    /// BuildCard runs here; if this field were moved above them, the foreach loops would meet null
    /// arrays and type initialization would fail.
    /// </summary>
    private static readonly string TablesMarkup =
        "<div class=\"row justify-content-center\"><div class=\"col-xxl-10\">"
        + BuildCard("Export Data with Buttons", "export-data", "mt-2 mb-0")
        + BuildCard("Export Data with Dropdowns", "export-data-dropdown", "mb-0")
        + "</div></div>";

    /// <summary>
    /// Used both to import the page script and to call the global functions after the first render.
    /// </summary>
    [Inject]
    IJSRuntime JsRuntime { get; set; }
    private IJSObjectReference _module;

    /// <summary>
    /// The sequence numbers 0 to 6 are fixed constants, so Blazor can match frames between renders;
    /// the table HTML is added as raw markup and rendered without escaping.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");
        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Export Data");
        builder.AddComponentParameter(4, "SubTitle", "DataTables");
        builder.CloseComponent();
        // Whitespace text between the breadcrumb and the tables.
        builder.AddMarkupContent(5, "\r\n\r\n    ");
        builder.AddMarkupContent(6, TablesMarkup);
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The table elements exist in the DOM only after the first render, and this guard keeps
        // the import and setup calls from running again on later renders.
        if (firstRender)
        {
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/datatables-export-data.js");
            // These calls go through JsRuntime rather than _module, so they resolve against global
            // names; each is awaited, so they run one after another in this order, after the
            // import has finished.
            await JsRuntime.InvokeVoidAsync("loadDataTableExportData");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Returns one card whose table carries tableName in its data-tables attribute and spacing as
    /// extra CSS classes; for example, "export-data" with "mt-2 mb-0" gives
    /// data-tables="export-data" and class "table table-striped align-middle mt-2 mb-0". Text is
    /// appended as given, with no HTML encoding.
    /// </summary>
    private static string BuildCard(string title, string tableName, string spacing)
    {
        var html = new StringBuilder();
        html.Append("<div class=\"card\"><div class=\"card-header justify-content-between\">");
        html.Append("<h4 class=\"card-title\"> ").Append(title).Append(" </h4>\r\n");
        html.Append("<a href=\"https://datatables.net/reference/button/\" target=\"_blank\" class=\"icon-link icon-link-hover link-primary fw-semibold\">View Docs <i class=\"ti ti-arrow-right bi align-middle fs-lg\"></i></a></div>\r\n");
        html.Append("<div class=\"card-body\"><table data-tables=\"").Append(tableName)
            .Append("\" class=\"table table-striped align-middle ").Append(spacing).Append("\">");
        html.Append("<thead class=\"thead-sm text-uppercase fs-xxs\"><tr>");
        // One header cell per entry in Columns, so the header has eight cells.
        foreach (var column in Columns)
        {
            html.Append("<th>").Append(column).Append("</th>\r\n");
        }
        html.Append("</tr></thead><tbody>");
        // Every card gets the full Stocks list, so both tables show the same rows in the same
        // order.
        foreach (var stock in Stocks)
        {
            html.Append("<tr>");
            // The first six fields are copied verbatim, e.g. "$2109.53" and "48,374,838" stay as
            // formatted strings.
            for (var i = 0; i < 6; i++)
            {
                html.Append("<td>").Append(stock[i]).Append("</td>\r\n");
            }
            // The rating gets a star suffix, so "4.7" becomes "4.7 ★".
            html.Append("<td>").Append(stock[6]).Append(" ★</td>\r\n");
            // Only the exact string "Bullish" gets the success badge; "Bearish" or any other value
            // gets the danger badge.
            var badge = stock[7] == "Bullish" ? "badge-soft-success" : "badge-soft-danger";
            html.Append("<td><span class=\"badge badge-label ").Append(badge).Append("\">")
                .Append(stock[7]).Append("</span></td></tr>\r\n");
        }
        // Closes the body, table and both card divs opened above, so each card is a complete
        // fragment that can simply be concatenated.
        html.Append("</tbody></table></div></div>\r\n");
        return html.ToString();
    }

    /// <summary>
    /// Nested so it can be applied to this class alone; the page's render mode comes from the
    /// overridden Mode property.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Returns the built-in interactive server mode, so the component runs over a server
        /// connection and OnAfterRenderAsync gets a working JavaScript runtime.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
