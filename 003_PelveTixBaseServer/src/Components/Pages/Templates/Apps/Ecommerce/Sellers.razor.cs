/*
 * Renders a seller-listing page at a fixed route, using layout components for the page chrome and
 * a single prebuilt HTML string for the seller table. That table string is built once, from the
 * fixed Rows array, when the class's static fields are initialized, so every render reuses the
 * same markup. The card header, with its search box, range filters and rows-per-page select, is
 * built through the render tree, and each helper wraps its output in its own region. After the
 * first render, two script modules are imported and four loader functions are invoked, in that
 * order, to act on the data-table attributes written here.
 */
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Apps.Ecommerce;

[Microsoft.AspNetCore.Components.Route("/blazor/apps/ecommerce/sellers")]
[Sellers.InteractiveServerRenderModeAttribute]
public class Sellers : ComponentBase
{
    /// <summary>
    /// Prefixed to both seller images and flag icons, so "3.png" becomes
    /// "/base/inspinia-blazor/images/sellers/3.png".
    /// </summary>
    private const string ImageRoot = "/base/inspinia-blazor/images";
    private const string SelectClass = "form-select form-control my-1 my-md-0";

    /// <summary>
    /// Emitted as one raw markup frame, so Blazor does not diff its inner elements; the
    /// data-table-search and data-table-delete-selected attributes are only markers for client
    /// script.
    /// </summary>
    private const string SearchMarkup =
        "<div class=\"d-flex gap-2\"><div class=\"app-search\"><input class=\"form-control\" data-table-search placeholder=\"Search seller...\" type=\"search\">\n" +
        "<i class=\"ti ti-search app-search-icon text-muted\"></i></div>\n" +
        "<button class=\"btn btn-danger d-none\" data-table-delete-selected>Delete</button></div>";

    /// <summary>
    /// The data-column values "orders", "rating" and "revenue" are the same names passed as
    /// range-filter columns in BuildCardHeader, so a rename has to be made in both places.
    /// </summary>
    private const string HeaderMarkup =
        "<thead class=\"bg-light align-middle bg-opacity-25 thead-sm\"><tr class=\"text-uppercase fs-xxs\">" +
        "<th class=\"ps-3\" style=\"width: 1%\"><input class=\"form-check-input form-check-input-light fs-14 mt-0\" data-table-select-all id=\"select-all-products\" type=\"checkbox\" value=\"option\"></th>" +
        "<th data-table-sort=\"seller\">Seller</th>" +
        "<th data-table-sort>Products</th>" +
        "<th data-column=\"orders\" data-table-sort>Orders</th>" +
        "<th data-column=\"rating\" data-table-sort=\"rating\">Rating</th>" +
        "<th data-table-sort>Location</th>" +
        "<th data-column=\"revenue\" data-table-sort>Balance</th>" +
        "<th data-table-sort>Rank</th>" +
        "<th style=\"width: 1%\">Report</th></tr></thead>";

    private const string FooterMarkup =
        "<div class=\"card-footer border-0\"><div class=\"d-flex justify-content-between align-items-center\"><div data-table-pagination-info=\"sellers\"></div>\n" +
        "<div data-table-pagination></div></div></div>";

    /// <summary>
    /// Value is written to each option's value attribute and Text is its visible label; the value
    /// strings are only emitted here and are interpreted by client script.
    /// </summary>
    private static readonly (string Value, string Text)[] OrderOptions =
    {
        ("All", "Orders"),
        ("20000+", "Top Orders"),
        ("0-20000", "Low Orders"),
        ("0", "No Orders")
    };

    private static readonly (string Value, string Text)[] RevenueOptions =
    {
        ("All", "Revenue"),
        ("100k+", "Top Revenue"),
        ("50k-100k", "Low Revenue"),
        ("0", "No Revenue")
    };

    private static readonly (string Value, string Text)[] RatingOptions =
    {
        ("All", "Ratings"),
        ("4-5", "Top Rated"),
        ("1-3", "Low Rated"),
        ("0", "No Ratings")
    };

    private static readonly (string Value, string Text)[] RowsPerPageOptions =
    {
        ("5", "5"),
        ("10", "10"),
        ("15", "15"),
        ("20", "20")
    };

    /// <summary>
    /// Most display values are stored as preformatted strings and written out unchanged.
    /// FilledStars is kept apart from the Rating text: GreenTech has 4 filled stars and shows
    /// "(4.5)".
    /// </summary>
    private static readonly SellerRow[] Rows =
    {
        new("3.png", "GreenTech Solutions", 2005, "1,456", "18,120", 4, "4.5", "ca", "CA", "$92.5k", "1st", "bar"),
        new("4.png", "TechTonic Store", 2010, "2,378", "25,892", 3, "3", "gb", "UK", "$145.7k", "2nd", "line"),
        new("5.png", "UrbanTech Gadgets", 2012, "3,120", "35,210", 3, "3.5", "in", "IN", "$300.4k", "3rd", "line"),
        new("6.png", "NextGen Electronics", 2018, "1,748", "12,563", 2, "2", "fr", "FR", "$78.9k", "4th", "bar"),
        new("7.png", "SmartHome Goods", 2015, "520", "3,321", 2, "2", "de", "DE", "$56.2k", "5th", "line"),
        new("8.png", "TechMasters", 2013, "2,160", "40,500", 5, "5", "us", "US", "$600k", "6th", "line"),
        new("9.png", "FutureGizmos", 2020, "1,400", "30,000", 2, "2", "it", "IT", "$170.2k", "7th", "line"),
        new("10.png", "GizmoX", 2016, "2,100", "28,950", 2, "2", "au", "AU", "$210.3k", "8th", "bar"),
        new("1.png", "NextWave Electronics", 2017, "1,900", "22,510", 3, "3.5", "br", "BR", "$125.4k", "9th", "bar"),
        new("2.png", "FutureTech Innovations", 2019, "3,250", "40,300", 4, "4", "jp", "JP", "$340.7k", "10th", "line")
    };

    /// <summary>
    /// Static field initializers run in textual order, so this must stay below Rows; if it were
    /// moved above, BuildTableMarkup would iterate a null array.
    /// </summary>
    private static readonly string TableMarkup = BuildTableMarkup();

    /// <summary>
    /// Assigned once, on the first render, by OnAfterRenderAsync.
    /// </summary>
    private IJSObjectReference _customTableModule;
    private IJSObjectReference _productViewsModule;

    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    /// <summary>
    /// The sequence numbers are literal and distinct within this method (0 to 23). Each helper
    /// receives a single number and opens a region, so its own numbering can restart at zero.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "wrapper");
        builder.OpenComponent<Topbar>(2);
        builder.CloseComponent();
        builder.OpenComponent<Sidenav>(3);
        builder.CloseComponent();

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "content-page");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "container-fluid");
        builder.OpenComponent<PageBreadcrumb>(8);
        builder.AddComponentParameter(9, "SubTitle", "Ecommerce");
        builder.AddComponentParameter(10, "Title", "Sellers");
        builder.CloseComponent();

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "row justify-content-center");
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "col-xxl-10");
        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "card");
        // With no value given, the attribute is added as a boolean true, so it renders as a bare
        // data-table attribute.
        builder.AddAttribute(17, "data-table");
        builder.AddAttribute(18, "data-table-rows-per-page", "8");
        BuildCardHeader(builder, 19);
        builder.AddMarkupContent(20, TableMarkup);
        builder.AddMarkupContent(21, FooterMarkup);
        // These four closes end, in order, the card, the column, the row and container-fluid;
        // Footer therefore lands inside content-page.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<Footer>(22);
        builder.CloseComponent();
        // Closes content-page and then wrapper, so Customizer below is rendered as a sibling of
        // the wrapper rather than inside it.
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<Customizer>(23);
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs after the DOM exists, so script can find the rendered table. The firstRender guard
    /// limits the imports and loader calls to once per component instance. Each call is awaited in
    /// turn, so both imports finish before any loader runs.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            _customTableModule = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/custom-table.js");
            _productViewsModule = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/ecommerce-product-views.js");
            // These calls go through JsRuntime by global function name, not through the module
            // references stored above.
            await JsRuntime.InvokeVoidAsync("loadCustomTable");
            await JsRuntime.InvokeVoidAsync("loadEcommerceProductViews");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Groups the search markup, three range filters and the rows-per-page select under one region
    /// at the caller's sequence number.
    /// </summary>
    private static void BuildCardHeader(RenderTreeBuilder builder, int sequence)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card-header border-light justify-content-between");
        builder.AddMarkupContent(2, SearchMarkup);
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "d-flex align-items-center gap-2");
        builder.AddMarkupContent(5, "<span class=\"me-2 fw-semibold\">Filter By:</span>");
        AddRangeFilter(builder, 6, "orders", "ti-shopping-cart", OrderOptions);
        AddRangeFilter(builder, 7, "revenue", "ti-currency-dollar", RevenueOptions);
        AddRangeFilter(builder, 8, "rating", "ti-star", RatingOptions);
        AddRowsPerPageSelect(builder, 9);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// The region lets this be called three times, with sequences 6, 7 and 8, while reusing the
    /// internal numbers 0 to 6. The select's data-table-range-filter value names the column being
    /// filtered.
    /// </summary>
    private static void AddRangeFilter(RenderTreeBuilder builder, int sequence, string column, string icon, (string Value, string Text)[] options)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "app-search");
        builder.OpenElement(2, "select");
        builder.AddAttribute(3, "class", SelectClass);
        builder.AddAttribute(4, "data-table-range-filter", column);
        AddOptions(builder, 5, options);
        builder.CloseElement();
        builder.AddMarkupContent(6, $"<i class=\"ti {icon} app-search-icon text-muted\"></i>");
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Offers 5, 10, 15 or 20 rows; the card's own data-table-rows-per-page attribute is set
    /// separately, to "8".
    /// </summary>
    private static void AddRowsPerPageSelect(RenderTreeBuilder builder, int sequence)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.OpenElement(1, "select");
        builder.AddAttribute(2, "class", SelectClass);
        builder.AddAttribute(3, "data-table-set-rows-per-page");
        AddOptions(builder, 4, RowsPerPageOptions);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Each option reuses sequences 0 to 2 inside the region, which is the usual pattern for loops.
    /// An empty array produces an empty region. AddContent HTML-encodes each Text.
    /// </summary>
    private static void AddOptions(RenderTreeBuilder builder, int sequence, (string Value, string Text)[] options)
    {
        builder.OpenRegion(sequence);
        foreach (var option in options)
        {
            builder.OpenElement(0, "option");
            builder.AddAttribute(1, "value", option.Value);
            builder.AddContent(2, option.Text);
            builder.CloseElement();
        }
        builder.CloseRegion();
    }

    /// <summary>
    /// Produces the complete table-responsive wrapper (header, then one row per Rows entry in array
    /// order) as one string, called only by the TableMarkup initializer.
    /// </summary>
    private static string BuildTableMarkup()
    {
        var html = new StringBuilder();
        html.Append("<div class=\"table-responsive\"><table class=\"table table-custom table-centered table-select table-hover w-100 mb-0\">");
        html.Append(HeaderMarkup);
        html.Append("<tbody>");
        foreach (var row in Rows)
        {
            AppendRow(html, row);
        }
        html.Append("</tbody></table></div>");
        return html.ToString();
    }

    /// <summary>
    /// Writes ten cells per row, in the same order as the ten header columns: checkbox, seller,
    /// products, orders, rating, location, balance, rank and report.
    /// </summary>
    private static void AppendRow(StringBuilder html, SellerRow row)
    {
        html.Append("<tr><td class=\"ps-3\"><input class=\"form-check-input form-check-input-light fs-14 product-item-check mt-0\" type=\"checkbox\" value=\"option\"></td>");
        html.Append("<td><div class=\"d-flex align-items-center\"><div class=\"avatar-md me-3\"><img alt=\"Product\" class=\"img-fluid rounded\" src=\"")
            .Append(ImageRoot).Append("/sellers/").Append(row.Image).Append("\"></div>");
        html.Append("<div><h5 class=\"mb-1\"><a class=\"link-reset\" data-sort=\"seller\" href=\"/blazor/apps/ecommerce/seller-details\">")
            .Append(row.Name).Append("</a></h5>");
        html.Append("<p class=\"text-muted mb-0 fs-xxs\">Since ").Append(row.Since).Append("</p></div></div></td>");
        html.Append("<td>").Append(row.Products).Append("</td>");
        html.Append("<td>").Append(row.Orders).Append("</td>");
        html.Append("<td><span class=\"text-warning\">");
        // Always writes five icons; the first FilledStars are filled. For example, FilledStars 3
        // gives three filled and two outline stars. A value above 5 fills all five, and zero or
        // less fills none.
        for (var star = 0; star < 5; star++)
        {
            // The newline is placed between icons only, so there is none before the first star.
            if (star > 0)
            {
                html.Append('\n');
            }
            html.Append(star < row.FilledStars ? "<i class=\"ti ti-star-filled\"></i>" : "<i class=\"ti ti-star\"></i>");
        }
        html.Append("</span>\n<span class=\"ms-1\"><a class=\"link-reset fw-semibold\" data-sort=\"rating\" href=\"/blazor/apps/ecommerce/reviews\">(")
            .Append(row.Rating).Append(")</a></span></td>");
        // A Flag of "ca" becomes ".../flags/ca.svg", followed by the Country text "CA".
        html.Append("<td><span class=\"badge p-1 text-bg-light fs-sm\"><img alt class=\"rounded-circle me-1\" height=\"12\" src=\"")
            .Append(ImageRoot).Append("/flags/").Append(row.Flag).Append(".svg\"> ").Append(row.Country).Append(" </span></td>");
        html.Append("<td>").Append(row.Balance).Append("</td>");
        html.Append("<td>").Append(row.Rank).Append("</td>");
        // The cell carries only the chart type ("bar" or "line") and no data; any chart drawn here
        // comes from client script.
        html.Append("<td><div data-chart=\"apex\" data-chart-type=\"").Append(row.ChartType).Append("\"></div></td></tr>");
    }

    /// <summary>
    /// Holds one seller's display values, consumed only by AppendRow.
    /// </summary>
    private sealed record SellerRow(
        string Image,
        string Name,
        int Since,
        string Products,
        string Orders,
        int FilledStars,
        string Rating,
        string Flag,
        string Country,
        string Balance,
        string Rank,
        string ChartType);

    /// <summary>
    /// Applied to the page above, it makes the page render in interactive server mode, so
    /// OnAfterRenderAsync and its JS interop calls run; in static server rendering they would not.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
