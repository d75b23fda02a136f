/*
 * Renders a customer-list page as a Blazor component in interactive server mode: a layout shell
 * (top bar, side nav, breadcrumb, footer, customizer) around a card that holds a search box, a
 * page-size select, an export menu and a customer table. The table HTML is built once from a fixed
 * sample array into a static string, so every instance of the page reuses it and injects it as raw
 * markup. Search, sorting, paging and row deletion appear only as data-table-* attributes on the
 * markup, and no C# handler here reacts to them. After the first render the component imports a
 * script module and then calls three global setup functions in order.
 */
using System.Text;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Apps.Ecommerce;

/// <summary>
/// The Customers page with its layout, sample customer table and script setup.
/// </summary>
[Route("/blazor/apps/ecommerce/customers")]
[__PrivateComponentRenderMode]
public class Customers : ComponentBase
{
    /// <summary>
    /// Prefix for avatar and flag image URLs; for example, Avatar 7 resolves to
    /// /base/inspinia-blazor/images/users/user-7.jpg.
    /// </summary>
    private const string ImageRoot = "/base/inspinia-blazor/images";

    /// <summary>
    /// Raw HTML added through AddMarkupContent, so Blazor treats it as one opaque block instead of
    /// diffing each element; the Delete button starts hidden through d-none.
    /// </summary>
    private const string SearchMarkup =
        "<div class=\"d-flex gap-2\"><div class=\"app-search\">" +
        "<input class=\"form-control\" data-table-search placeholder=\"Search customer...\" type=\"search\"> " +
        "<i class=\"ti ti-search app-search-icon text-muted\"></i></div> " +
        "<button class=\"btn btn-danger d-none\" data-table-delete-selected>Delete</button></div>";

    private const string ExportMenuMarkup =
        "<div class=\"dropdown\"><button aria-expanded=\"false\" class=\"btn btn-default dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" type=\"button\">" +
        "<i class=\"ti ti-download me-1\"></i> Export <i class=\"ti ti-chevron-down align-middle ms-1\"></i></button> " +
        "<ul class=\"dropdown-menu dropdown-menu-end\">" +
        "<li><a class=\"dropdown-item\" href=\"#\">Export as PDF</a></li> " +
        "<li><a class=\"dropdown-item\" href=\"#\">Export as CSV</a></li> " +
        "<li><a class=\"dropdown-item\" href=\"#\">Export as Excel</a></li></ul></div>";

    private const string AddCustomerButtonMarkup =
        "<a class=\"btn btn-primary\" href=\"#!\"><i class=\"ti ti-plus me-1 fs-sm\"></i> Add Customer </a>";

    /// <summary>
    /// Trailing cell appended to every row; of its three links only the trash link carries
    /// data-table-delete-row.
    /// </summary>
    private const string RowActionsMarkup =
        "<td><div class=\"d-flex align-items-center justify-content-center gap-1\">" +
        "<a class=\"btn btn-light btn-icon btn-sm rounded-circle\" href=\"javascript:void(0);\"><i class=\"ti ti-eye fs-lg\"></i></a> " +
        "<a class=\"btn btn-light btn-icon btn-sm rounded-circle\" href=\"javascript:void(0);\"><i class=\"ti ti-edit fs-lg\"></i></a> " +
        "<a class=\"btn btn-light btn-icon btn-sm rounded-circle\" data-table-delete-row href=\"javascript:void(0);\"><i class=\"ti ti-trash fs-lg\"></i></a></div></td>";

    private const string CardFooterMarkup =
        "<div class=\"card-footer border-0\"><div class=\"d-flex justify-content-between align-items-center\">" +
        "<div data-table-pagination-info=\"customers\"></div> " +
        "<div data-table-pagination></div></div></div>";

    /// <summary>
    /// Kept as strings because each value goes unchanged into both the option's value attribute and
    /// its text.
    /// </summary>
    private static readonly string[] RowsPerPageOptions = { "5", "10", "15", "20" };

    /// <summary>
    /// Headings that follow the name column, each given a bare data-table-sort; their order must
    /// match the cell order written in AppendCustomerRow.
    /// </summary>
    private static readonly string[] SortableHeadings = { "Email", "Phone", "Country", "Joined", "Orders", "Total Spends" };

    /// <summary>
    /// Rows are rendered in listed order, not by Avatar number, which only selects the user-N.jpg
    /// image; dates and totals are preformatted strings printed verbatim.
    /// </summary>
    private static readonly CustomerRow[] SampleCustomers =
    {
        new(7, "Diego Herrera", "diego.herrera@launchpad.example", "+1 (555) 014-2201", "us", "United States", "2 Feb, 2024", "08:34 AM", 58, "$198.25"),
        new(2, "Claire Dubois", "claire.dubois@techshop.example", "+33 6 00 00 00 01", "fr", "France", "15 Mar, 2024", "10:22 AM", 42, "$245.80"),
        new(3, "Kenji Sato", "kenji.sato@nipponshop.example", "+81 90-0000-0001", "jp", "Japan", "28 Jan, 2024", "03:15 PM", 75, "$320.50"),
        new(4, "Grace Hill", "grace.hill@ukshop.example", "+44 7700 900001", "gb", "United Kingdom", "10 Apr, 2024", "09:47 AM", 29, "$175.30"),
        new(5, "Jonas Weber", "jonas.weber@deshop.example", "+49 151 00000001", "de", "Germany", "20 Feb, 2024", "02:10 PM", 63, "$280.75"),
        new(6, "Giulia Conti", "giulia.conti@itshop.example", "+39 333 0000001", "it", "Italy", "5 Mar, 2024", "11:25 AM", 51, "$210.40"),
        new(8, "Tomás Acosta", "tomas.acosta@arshop.example", "+54 9 11 0000 0001", "ar", "Argentina", "18 Apr, 2024", "04:50 PM", 37, "$190.20"),
        new(9, "Anika Rao", "anika.rao@inshop.example", "+91 90000 00001", "in", "India", "10 Jan, 2024", "06:30 AM", 82, "$350.90"),
        new(10, "Noah Kelly", "noah.kelly@aushop.example", "+61 400 000 001", "au", "Australia", "25 Mar, 2024", "01:15 PM", 45, "$230.65"),
        new(1, "Irina Volkova", "irina.volkova@rushop.example", "+7 900 000 00 01", "ru", "Russia", "8 Feb, 2024", "07:40 AM", 68, "$295.15"),
    };

    /// <summary>
    /// Static fields initialize in textual order, so this must stay below SortableHeadings and
    /// SampleCustomers; declared above them, the builder would see null arrays.
    /// </summary>
    private static readonly string CustomerTableMarkup = BuildCustomerTableMarkup();

    /// <summary>
    /// Holds the imported module reference after the first render.
    /// </summary>
    private IJSObjectReference? _module0;

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// Sequence numbers are hard-coded and must stay unique and increasing in source order; the
    /// helpers use 14–33 and 47–51, which fit between the breadcrumb's 10–12 and the footer's 53.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "wrapper");
        builder.OpenComponent<Topbar>(2);
        builder.CloseComponent();
        builder.OpenComponent<Sidenav>(4);
        builder.CloseComponent();

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "content-page");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "container-fluid");
        builder.OpenComponent<PageBreadcrumb>(10);
        builder.AddComponentParameter(11, "SubTitle", "Ecommerce");
        builder.AddComponentParameter(12, "Title", "Customers");
        builder.CloseComponent();
        // The card is rendered inside container-fluid; the next CloseElement closes that
        // container, leaving Footer inside content-page.
        RenderCustomerCard(builder);
        builder.CloseElement();

        builder.OpenComponent<Footer>(53);
        builder.CloseComponent();
        builder.CloseElement();
        // Closes the wrapper, so Customizer is rendered as a sibling after it rather than inside
        // it.
        builder.CloseElement();

        builder.OpenComponent<Customizer>(55);
        builder.CloseComponent();
    }

    /// <summary>
    /// Executes on the server to set up the page.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs once per component instance, so the module import and the setup calls are not
        // repeated on later re-renders.
        if (firstRender)
        {
            // The JavaScript import function loads the module and returns a reference to it.
            IJSObjectReference module = await JsRuntime.InvokeAsync<IJSObjectReference>(
                "import",
                "/base/inspinia-blazor/js/pages/custom-table.js");
            _module0 = module;

            // These are invoked through JsRuntime as global functions rather than through the
            // module reference; each call is awaited, so they run strictly in this order.
            await JsRuntime.InvokeVoidAsync("loadCustomTable");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    private static void RenderCustomerCard(RenderTreeBuilder builder)
    {
        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "row justify-content-center");
        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "col-xxl-10");
        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "card");
        // Added without a value, so it renders as a bare boolean attribute.
        builder.AddAttribute(20, "data-table");
        // Initial rows per page, set apart from the select's options.
        builder.AddAttribute(21, "data-table-rows-per-page", "8");

        RenderCardHeader(builder);
        // Table and footer use sequence numbers 50 and 51, after the header's 22–48.
        builder.AddMarkupContent(50, CustomerTableMarkup);
        builder.AddMarkupContent(51, CardFooterMarkup);

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    private static void RenderCardHeader(RenderTreeBuilder builder)
    {
        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "card-header border-light d-flex align-items-center justify-content-between flex-wrap gap-2");
        builder.AddMarkupContent(24, SearchMarkup);

        builder.OpenElement(25, "div");
        builder.AddAttribute(26, "class", "d-flex align-items-center gap-2");
        builder.OpenElement(27, "div");
        builder.OpenElement(28, "select");
        builder.AddAttribute(29, "class", "form-select form-control my-1 my-md-0");
        builder.AddAttribute(30, "data-table-set-rows-per-page");
        // Each option reuses sequence numbers 31–33; Blazor treats these as repeated unkeyed
        // siblings, which is fine for a fixed list.
        foreach (var size in RowsPerPageOptions)
        {
            builder.OpenElement(31, "option");
            builder.AddAttribute(32, "value", size);
            builder.AddContent(33, size);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(47, ExportMenuMarkup);
        builder.AddMarkupContent(48, AddCustomerButtonMarkup);
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Header columns are checkbox, name, six sortable headings and actions, nine in all, matching
    /// the nine cells AppendCustomerRow writes per row.
    /// </summary>
    private static string BuildCustomerTableMarkup()
    {
        var markup = new StringBuilder();
        markup.Append("<div class=\"table-responsive\"><table class=\"table table-custom table-centered table-select table-hover w-100 mb-0\">");
        markup.Append("<thead class=\"bg-light bg-opacity-25 thead-sm\"><tr class=\"text-uppercase fs-xxs\">");
        // The select-all box sits in a narrow first column; its data-table-select-all hook pairs
        // with the unmarked per-row checkboxes.
        markup.Append("<th class=\"ps-3\" style=\"width: 1%\"><input class=\"form-check-input form-check-input-light fs-14 mt-0\" data-table-select-all id=\"select-all-products\" type=\"checkbox\"></th>");
        // Only the name heading names a sort key, "customer", matching data-sort="customer" on
        // each row's name link.
        markup.Append("<th data-table-sort=\"customer\">Clients Name</th>");
        foreach (var heading in SortableHeadings)
        {
            markup.Append("<th data-table-sort>").Append(heading).Append("</th>");
        }
        markup.Append("<th class=\"text-center\">Actions</th></tr></thead>");

        markup.Append("<tbody>");
        foreach (var customer in SampleCustomers)
        {
            AppendCustomerRow(markup, customer);
        }
        markup.Append("</tbody></table></div>");

        return markup.ToString();
    }

    /// <summary>
    /// Writes one row; its cell order must follow the header built in BuildCustomerTableMarkup, or
    /// values would sit under the wrong headings.
    /// </summary>
    private static void AppendCustomerRow(StringBuilder markup, CustomerRow customer)
    {
        markup.Append("<tr><td class=\"ps-3\"><input class=\"form-check-input form-check-input-light fs-14\" type=\"checkbox\" value=\"option\"></td>");
        markup.Append("<td><div class=\"d-flex align-items-center gap-2\"><div class=\"avatar avatar-sm\">");
        markup.Append($"<img alt=\"avatar-{customer.Avatar}\" class=\"img-fluid rounded-circle\" src=\"{ImageRoot}/users/user-{customer.Avatar}.jpg\"></div>");
        markup.Append($"<div><h5 class=\"mb-0\"><a class=\"link-reset\" data-sort=\"customer\" href=\"#!\">{customer.Name}</a></h5></div></div></td>");
        markup.Append($"<td>{customer.Email}</td>");
        markup.Append($"<td>{customer.Phone}</td>");
        // The flag code picks an SVG file; for example, Flag "fr" gives
        // /base/inspinia-blazor/images/flags/fr.svg next to the text France.
        markup.Append($"<td><img alt class=\"rounded-circle me-1\" height=\"16\" src=\"{ImageRoot}/flags/{customer.Flag}.svg\"> {customer.Country}</td>");
        // Date and time share one cell, with the time in muted small text.
        markup.Append($"<td>{customer.JoinedDate} <small class=\"text-muted\">{customer.JoinedTime}</small></td>");
        markup.Append($"<td>{customer.Orders}</td>");
        markup.Append($"<td>{customer.TotalSpent}</td>");
        markup.Append(RowActionsMarkup);
        markup.Append("</tr>");
    }

    /// <summary>
    /// Immutable row data; Avatar and Orders are ints, and every other field is display text.
    /// </summary>
    private sealed record CustomerRow(
        int Avatar,
        string Name,
        string Email,
        string Phone,
        string Flag,
        string Country,
        string JoinedDate,
        string JoinedTime,
        int Orders,
        string TotalSpent);

    /// <summary>
    /// Supplies the InteractiveServer render mode through the attribute on the Customers class,
    /// making the page interactive over a server connection.
    /// </summary>
    private sealed class __PrivateComponentRenderModeAttribute : RenderModeAttribute
    {
        private static IComponentRenderMode ModeImpl => RenderMode.InteractiveServer;
        public override IComponentRenderMode Mode => ModeImpl;
    }
}
