/*
 * Renders an ecommerce categories admin page as a fixed layout around a card holding a category
 * table, and wires it to client-side table behaviour. The table body is plain HTML built once from
 * the static row data into a shared string, so every instance of the page emits the same markup.
 * BuildRenderTree nests the layout components and the card header controls around that string.
 * After the first interactive render, OnAfterRenderAsync loads a script and calls page functions
 * that are expected to act on the data-table attributes in the markup.
 */
using System.Text;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Apps.Ecommerce;

/// <summary>
/// The nested attribute below makes the page render in interactive server mode, which is what lets
/// OnAfterRenderAsync and its JS interop calls run.
/// </summary>
[Categories.InteractiveServerRenderMode]
[Route("/blazor/apps/ecommerce/categories")]
public class Categories : ComponentBase
{
    private const string SearchMarkup =
        "<div class=\"d-flex gap-2\"><div class=\"app-search\"><input class=\"form-control\" data-table-search placeholder=\"Search category...\" type=\"search\"> " +
        "<i class=\"ti ti-search app-search-icon text-muted\"></i></div> " +
        "<button class=\"btn btn-danger d-none\" data-table-delete-selected>Delete</button></div> ";

    private const string StatusIconMarkup = " <i class=\"ti ti-circle app-search-icon text-muted\"></i>";

    private const string AddCategoryMarkup =
        "<a class=\"btn btn-primary ms-1\" href=\"#!\"><i class=\"ti ti-plus fs-sm me-2\"></i> Add Category </a>";

    private const string TableHeadMarkup =
        "<div class=\"table-responsive\"><table class=\"table table-custom table-centered table-select table-hover w-100 mb-0\">" +
        "<thead class=\"bg-light align-middle bg-opacity-25 thead-sm\"><tr class=\"text-uppercase fs-xxs\">" +
        "<th class=\"ps-3\" style=\"width: 1%\"><input class=\"form-check-input form-check-input-light fs-14 mt-0\" data-table-select-all type=\"checkbox\" value=\"option\"></th>" +
        "<th data-table-sort=\"product\">Category Name</th>" +
        "<th data-table-sort>Slug</th>" +
        "<th data-table-sort>Products</th>" +
        "<th data-table-sort>Orders</th>" +
        "<th data-table-sort>Earnings</th>" +
        "<th data-table-sort>Last Modify</th>" +
        "<th data-column=\"status\" data-table-sort>Status</th>" +
        "<th class=\"text-center\" style=\"width: 1%\">Actions</th></tr></thead><tbody>";

    private const string ActionsMarkup =
        "<div class=\"d-flex justify-content-center gap-1\">" +
        "<a class=\"btn btn-light btn-icon btn-sm rounded-circle\" href=\"#\"><i class=\"ti ti-eye fs-lg\"></i></a> " +
        "<a class=\"btn btn-light btn-icon btn-sm rounded-circle\" href=\"#\"><i class=\"ti ti-edit fs-lg\"></i></a> " +
        "<a class=\"btn btn-light btn-icon btn-sm rounded-circle\" data-table-delete-row href=\"#\"><i class=\"ti ti-trash fs-lg\"></i></a></div>";

    private const string FooterMarkup =
        "<div class=\"card-footer border-0\"><div class=\"d-flex justify-content-between align-items-center\"><div data-table-pagination-info=\"categories\"></div> " +
        "<div data-table-pagination></div></div></div>";

    /// <summary>
    /// Display-ready values for each table row; the numbers are kept as preformatted strings and
    /// copied into the HTML unchanged.
    /// </summary>
    private static readonly CategoryRow[] Rows =
    {
        new("Furnitures", "furniture", "5248", "95.6k", "$40.5M", "18 Apr, 2025", "12:24 PM", true),
        new("Electronics", "electronics", "9854", "112.3k", "$30.4M", "20 Apr, 2025", "09:10 AM", true),
        new("Smartphones", "electronics-smartphones", "1324", "50.1k", "$22.3M", "22 Apr, 2025", "11:45 AM", false),
        new("Headphones", "accessories", "5123", "70.8k", "$5.7M", "25 Apr, 2025", "08:20 AM", true),
        new("Table Lamps", "furniture-tables", "7589", "88.7k", "$13.2M", "27 Apr, 2025", "03:15 PM", false),
        new("Kitchen Appliances", "appliances", "3021", "110.4k", "$12.1M", "30 Apr, 2025", "06:00 PM", true),
        new("Smart Watches", "wearables", "6245", "95.3k", "$8.9M", "28 Apr, 2025", "10:45 AM", true),
        new("Laptops", "electronics", "4890", "67.2k", "$15.4M", "29 Apr, 2025", "02:30 PM", false),
        new("Gaming Consoles", "gaming", "3756", "82.1k", "$10.7M", "27 Apr, 2025", "09:10 AM", true),
        new("Bluetooth Speakers", "audio", "5432", "78.9k", "$6.3M", "26 Apr, 2025", "04:20 PM", true)
    };

    /// <summary>
    /// Static initializers run in textual order, so this must stay below Rows; moved above it,
    /// BuildTableMarkup would read a null array and the type initializer would fail.
    /// </summary>
    private static readonly string TableMarkup = BuildTableMarkup();

    [Inject] private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// Holds the script module imported on first render; it is only assigned in this class.
    /// </summary>
    private IJSObjectReference? _module;

    /// <summary>
    /// Sequence numbers are fixed literals so Blazor's diffing can match frames between renders;
    /// new frames need fresh, increasing numbers rather than reuse of existing ones.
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
        builder.AddComponentParameter(10, "Title", "Categories");
        builder.CloseComponent();

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "row");
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "col-12");
        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "card");
        builder.AddAttribute(17, "data-table");
        // The card is the table root that the client script looks for, and its initial page size
        // of 8 is set here rather than through the select below.
        builder.AddAttribute(18, "data-table-rows-per-page", "8");

        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "card-header border-light justify-content-between");
        builder.AddMarkupContent(21, SearchMarkup);
        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "d-flex align-items-center gap-1");

        builder.OpenElement(24, "div");
        builder.OpenElement(25, "select");
        builder.AddAttribute(26, "class", "form-select form-control my-1 my-md-0");
        builder.AddAttribute(27, "data-table-set-rows-per-page");
        // Each AddOption call takes one outer sequence number and opens its own region, so the
        // option's inner numbers 0 to 2 never clash with the numbers around it.
        AddOption(builder, 28, "5", "5");
        AddOption(builder, 29, "10", "10");
        AddOption(builder, 30, "15", "15");
        AddOption(builder, 31, "20", "20");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(32, " ");

        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "class", "app-search");
        builder.OpenElement(35, "select");
        builder.AddAttribute(36, "class", "form-select form-control my-1 my-md-0");
        // The filter names the status column, which matches the data-column="status" header, and
        // its option values match the badge text that BuildTableMarkup writes in that column.
        builder.AddAttribute(37, "data-table-filter", "status");
        AddOption(builder, 38, null, "All");
        AddOption(builder, 39, "Active", "Active");
        AddOption(builder, 40, "Inactive", "Inactive");
        builder.CloseElement();
        builder.AddMarkupContent(41, StatusIconMarkup);
        builder.CloseElement();
        builder.AddMarkupContent(42, " ");
        builder.AddMarkupContent(43, AddCategoryMarkup);
        // Closes the control group and then the card header; the closes at the end of the method
        // pair with the card, column, row, container, content page and wrapper, innermost first.
        builder.CloseElement();
        builder.CloseElement();

        // The table and footer are added as raw markup, so Blazor does not diff their contents;
        // the client script works on this HTML directly.
        builder.AddMarkupContent(44, TableMarkup);
        builder.AddMarkupContent(45, FooterMarkup);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<Footer>(46);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        // The customizer is placed after the wrapper closes, as a sibling of the whole layout
        // rather than inside the content area.
        builder.OpenComponent<Customizer>(47);
        builder.CloseComponent();
    }

 protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The calls run only once, after the first render, when the card and table elements
            // already exist in the browser DOM for the script to find.
            if (firstRender)
            {
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/custom-table.js");
                // These three functions are called through the page's JS runtime by global name,
                // not through the imported module reference.
                await JsRuntime.InvokeVoidAsync("loadCustomTable");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

    private static void AddOption(RenderTreeBuilder builder, int sequence, string? value, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "option");
        // A null value emits a bare value attribute rather than leaving it out, which the "All"
        // status option uses while the other options carry their own text as the value.
        if (value is null)
        {
            builder.AddAttribute(1, "value");
        }
        else
        {
            builder.AddAttribute(1, "value", value);
        }
        builder.AddContent(2, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Builds the table head plus one row per Rows entry into a single string; it runs once, during
    /// static initialization.
    /// </summary>
    private static string BuildTableMarkup()
    {
        var markup = new StringBuilder();
        markup.Append(TableHeadMarkup);

        for (var i = 0; i < Rows.Length; i++)
        {
            var row = Rows[i];
            // The active flag chooses both badge colour and label; for example Smartphones, with
            // false, gets badge-soft-danger and the text Inactive.
            var badge = row.Active ? "success" : "danger";
            var status = row.Active ? "Active" : "Inactive";

            markup.Append("<tr><td class=\"ps-3\"><input class=\"form-check-input form-check-input-light fs-14 product-item-check mt-0\" type=\"checkbox\" value=\"option\"></td>");
            markup.Append("<td><div class=\"d-flex align-items-center\"><div class=\"avatar-md me-3\">");
            // Images are numbered from one by row position, so the first row uses 1.png and the
            // tenth uses 10.png; reordering Rows changes which image each category shows.
            markup.Append($"<img alt=\"Product\" class=\"img-fluid rounded\" src=\"/base/inspinia-blazor/images/products/{i + 1}.png\"></div>");
            // The data-sort="product" link marks the value that the header's
            // data-table-sort="product" column refers to.
            markup.Append($"<div><h5 class=\"mb-0\"><a class=\"link-reset\" data-sort=\"product\" href=\"#!\">{row.Name}</a></h5></div></div></td>");
            markup.Append($"<td>{row.Slug}</td>");
            markup.Append($"<td><h5 class=\"fs-base mb-0 fw-medium\">{row.Products}</h5></td>");
            markup.Append($"<td>{row.Orders}</td>");
            markup.Append($"<td>{row.Earnings}</td>");
            markup.Append($"<td>{row.Date} <small class=\"text-muted\">{row.Time}</small></td>");
            markup.Append($"<td><span class=\"badge badge-soft-{badge} fs-xxs\">{status}</span></td>");
            // Every row gets the same action buttons, and the delete one carries
            // data-table-delete-row.
            markup.Append($"<td>{ActionsMarkup}</td></tr>");
        }

        markup.Append("</tbody></table></div>");
        return markup.ToString();
    }

    /// <summary>
    /// All values except Active are display text, so this record carries no numeric data for
    /// calculation.
    /// </summary>
    private sealed record CategoryRow(
        string Name,
        string Slug,
        string Products,
        string Orders,
        string Earnings,
        string Date,
        string Time,
        bool Active);

    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Tells Blazor to run the component interactively on the server over a live connection
        /// rather than as static server rendering.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
