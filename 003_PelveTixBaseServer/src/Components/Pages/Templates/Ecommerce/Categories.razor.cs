/*
 * Renders an ecommerce category list page as a Blazor component. Most of its HTML comes from
 * prebuilt strings, and the data-table attributes in that markup are hooks for a JavaScript table
 * script. The table body is built once from the static sample rows. BuildRenderTree then wraps it
 * with a breadcrumb, a toolbar of selects and buttons, and a pagination footer. After the first
 * render, OnAfterRenderAsync imports the script module and calls three global init functions, so
 * the markup has to be in the DOM before those calls run.
 */
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Ecommerce
{
    /// <summary>
    /// The nested attribute applied below returns RenderMode.InteractiveServer, so the page runs
    /// interactively on the server, where OnAfterRenderAsync and JS interop calls take place.
    /// </summary>
    [Route("/blazor/templates/ecommerce-categories")]
    [Categories.InteractiveServerRenderMode]
    public class Categories : ComponentBase
    {
        /// <summary>
        /// Each pair becomes one option element through AddOptions. None is marked selected, so the
        /// browser shows the first entry, "5", initially.
        /// </summary>
        private static readonly (string Value, string Text)[] PageSizes =
        {
            ("5", "5"), ("10", "10"), ("15", "15"), ("20", "20")
        };

        /// <summary>
        /// The empty Value is the "All" choice. "Active" and "Inactive" are the same words the
        /// Status badges in BuildTableMarkup print, so change both together.
        /// </summary>
        private static readonly (string Value, string Text)[] StatusFilters =
        {
            ("", "All"), ("Active", "Active"), ("Inactive", "Inactive")
        };

        /// <summary>
        /// Array order matters: the row at index i shows image i + 1, so "Furnitures" gets 1.png
        /// and "Bluetooth Speakers" gets 10.png. Reordering rows changes which picture each
        /// category gets.
        /// </summary>
        private static readonly CategoryRow[] SampleCategories =
        {
            new CategoryRow("Furnitures", "furniture", "5248", "95.6k", "$40.5M", "18 Apr, 2025", "12:24 PM", true),
            new CategoryRow("Electronics", "electronics", "9854", "112.3k", "$30.4M", "20 Apr, 2025", "09:10 AM", true),
            new CategoryRow("Smartphones", "electronics-smartphones", "1324", "50.1k", "$22.3M", "22 Apr, 2025", "11:45 AM", false),
            new CategoryRow("Headphones", "accessories", "5123", "70.8k", "$5.7M", "25 Apr, 2025", "08:20 AM", true),
            new CategoryRow("Table Lamps", "furniture-tables", "7589", "88.7k", "$13.2M", "27 Apr, 2025", "03:15 PM", false),
            new CategoryRow("Kitchen Appliances", "appliances", "3021", "110.4k", "$12.1M", "30 Apr, 2025", "06:00 PM", true),
            new CategoryRow("Smart Watches", "wearables", "6245", "95.3k", "$8.9M", "28 Apr, 2025", "10:45 AM", true),
            new CategoryRow("Laptops", "electronics", "4890", "67.2k", "$15.4M", "29 Apr, 2025", "02:30 PM", false),
            new CategoryRow("Gaming Consoles", "gaming", "3756", "82.1k", "$10.7M", "27 Apr, 2025", "09:10 AM", true),
            new CategoryRow("Bluetooth Speakers", "audio", "5432", "78.9k", "$6.3M", "26 Apr, 2025", "04:20 PM", true)
        };

        /// <summary>
        /// The search input and the delete button have no handlers in C#; only their data-table
        /// attributes connect them to the page's script.
        /// </summary>
        private const string SearchMarkup =
            "<div class=\"d-flex gap-2\"><div class=\"app-search\">" +
            "<input data-table-search type=\"search\" class=\"form-control\" placeholder=\"Search category...\">" +
            "<i data-lucide=\"search\" class=\"app-search-icon text-muted\"></i></div>" +
            "<button data-table-delete-selected class=\"btn btn-danger d-none\">Delete</button></div>";

        private const string AddCategoryMarkup =
            "<a href=\"#!\" class=\"btn btn-primary ms-1\"><i data-lucide=\"plus\" class=\"fs-sm me-2\"></i> Add Category</a>";

        /// <summary>
        /// The "categories" value on the pagination info element is an attribute value for the
        /// script; nothing in C# reads it.
        /// </summary>
        private const string FooterMarkup =
            "<div class=\"card-footer border-0\"><div class=\"d-flex justify-content-between align-items-center\">" +
            "<div data-table-pagination-info=\"categories\"></div>" +
            "<div data-table-pagination></div></div></div>";

        /// <summary>
        /// Static initializers run in textual order, so this call sees SampleCategories already
        /// filled. Moving this field above that array would make the loop read a null array and
        /// fail in the type initializer.
        /// </summary>
        private static readonly string TableMarkup = BuildTableMarkup();

        [Inject] private IJSRuntime JsRuntime { get; set; }
        /// <summary>
        /// Holds the imported module reference once the first render finishes. It is assigned there
        /// and not read anywhere in this class.
        /// </summary>
        private IJSObjectReference _module;

        /// <summary>
        /// Sequence numbers are fixed literals from 0 to 32 so the renderer's diff can match frames
        /// between renders. AddMarkupContent inserts its string as raw HTML instead of separate
        /// frames.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");

            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Categories");
            builder.AddComponentParameter(4, "SubTitle", "Ecommerce");
            builder.CloseComponent();

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "row");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "col-12");
            builder.OpenElement(9, "div");
            // The value-less AddAttribute overload renders a boolean attribute that is present
            // without a value.
            builder.AddAttribute(10, "data-table");
            builder.AddAttribute(11, "data-table-rows-per-page", "8");
            builder.AddAttribute(12, "class", "card");

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "card-header border-light justify-content-between");
            builder.AddMarkupContent(15, SearchMarkup);

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "d-flex align-items-center gap-1");

            builder.OpenElement(18, "div");
            builder.OpenElement(19, "select");
            builder.AddAttribute(20, "data-table-set-rows-per-page");
            builder.AddAttribute(21, "class", "form-select form-control my-1 my-md-0");
            // Sequence 22 is used by the region that AddOptions opens; its option elements number
            // from zero inside it.
            AddOptions(builder, 22, PageSizes);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "app-search");
            builder.OpenElement(25, "select");
            builder.AddAttribute(26, "data-table-filter", "status");
            builder.AddAttribute(27, "class", "form-select form-control my-1 my-md-0");
            AddOptions(builder, 28, StatusFilters);
            builder.CloseElement();
            builder.AddMarkupContent(29, "<i data-lucide=\"circle\" class=\"app-search-icon text-muted\"></i>");
            builder.CloseElement();

            builder.AddMarkupContent(30, AddCategoryMarkup);
            // Closes the toolbar div opened at sequence 16, then the card header opened at 13.
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(31, TableMarkup);
            builder.AddMarkupContent(32, FooterMarkup);

            // These four closes end the card, column, row and container opened at sequences 9, 7,
            // 5 and 0, in that order.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs only on the first render, so the module import and the table initialisation
            // happen once and are not repeated on later re-renders.
            if (firstRender)
            {
                // Awaited before the calls below, so the script has loaded before its setup
                // functions are invoked.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/custom-table.js");
                // These three names are called on the JS runtime's global scope, not through
                // _module, one after another in this order.
                await JsRuntime.InvokeVoidAsync("loadCustomTable");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// OpenRegion gives the loop its own sequence space, so every option reuses sequences 0 to
        /// 2 without clashing with the caller's numbers. PageSizes, for example, yields four
        /// options, each numbered 0, 1, 2.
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

        private static string BuildTableMarkup()
        {
            // Builds the whole table as one string once per type load. Row values are appended
            // exactly as they appear in SampleCategories.
            var html = new StringBuilder();
            html.Append("<div class=\"table-responsive\"><table class=\"table table-custom table-centered table-select table-hover w-100 mb-0\">");
            html.Append("<thead class=\"bg-light align-middle bg-opacity-25 thead-sm\"><tr class=\"text-uppercase fs-xxs\">");
            html.Append("<th class=\"ps-3\" style=\"width: 1%;\"><input data-table-select-all class=\"form-check-input form-check-input-light fs-14 mt-0\" type=\"checkbox\" value=\"option\"></th>");
            // The "product" key here matches data-sort="product" on each name link below, which
            // marks the cell text used for this column.
            html.Append("<th data-table-sort=\"product\">Category Name</th>");
            html.Append("<th data-table-sort>Slug</th>");
            html.Append("<th data-table-sort>Products</th>");
            html.Append("<th data-table-sort>Orders</th>");
            html.Append("<th data-table-sort>Earnings</th>");
            html.Append("<th data-table-sort>Last Modify</th>");
            // data-column="status" matches the "status" key on the filter select in
            // BuildRenderTree.
            html.Append("<th data-table-sort data-column=\"status\">Status</th>");
            html.Append("<th class=\"text-center\" style=\"width: 1%;\">Actions</th></tr></thead><tbody>");

            for (var i = 0; i < SampleCategories.Length; i++)
            {
                var category = SampleCategories[i];
                html.Append("<tr><td class=\"ps-3\"><input class=\"form-check-input form-check-input-light fs-14 product-item-check mt-0\" type=\"checkbox\" value=\"option\"></td>");
                html.Append("<td><div class=\"d-flex align-items-center\"><div class=\"avatar-md me-3\">");
                // Image numbers are one-based, so loop index 0 maps to 1.png.
                html.Append("<img src=\"/base/inspinia-blazor/images/products/").Append(i + 1).Append(".png\" alt=\"Product\" class=\"img-fluid rounded\"></div>");
                html.Append("<div><h5 class=\"mb-0\"><a data-sort=\"product\" href=\"ecommerce-product-details\" class=\"link-reset\">")
                    .Append(category.Name).Append("</a></h5></div></div></td>");
                html.Append("<td>").Append(category.Slug).Append("</td>");
                html.Append("<td><h5 class=\"fs-base mb-0 fw-medium\">").Append(category.Products).Append("</h5></td>");
                html.Append("<td>").Append(category.Orders).Append("</td>");
                html.Append("<td>").Append(category.Earnings).Append("</td>");
                html.Append("<td>").Append(category.ModifiedDate).Append(" <small class=\"text-muted\">").Append(category.ModifiedTime).Append("</small></td>");
                // The Active flag alone picks the badge colour and its text, which is "Active" or
                // "Inactive".
                html.Append(category.Active
                    ? "<td><span class=\"badge badge-soft-success fs-xxs\">Active</span></td>"
                    : "<td><span class=\"badge badge-soft-danger fs-xxs\">Inactive</span></td>");
                html.Append("<td><div class=\"d-flex justify-content-center gap-1\">");
                html.Append("<a href=\"#\" class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-eye fs-lg\"></i></a>");
                html.Append("<a href=\"#\" class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-edit fs-lg\"></i></a>");
                html.Append("<a href=\"#\" data-table-delete-row class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-trash fs-lg\"></i></a>");
                html.Append("</div></td></tr>");
            }

            html.Append("</tbody></table></div>");
            return html.ToString();
        }

        /// <summary>
        /// Every display field is a string that is shown as written. No number or date is parsed or
        /// formatted in C#.
        /// </summary>
        private sealed record CategoryRow(
            string Name,
            string Slug,
            string Products,
            string Orders,
            string Earnings,
            string ModifiedDate,
            string ModifiedTime,
            bool Active);

        /// <summary>
        /// Nested here so the class-qualified attribute on Categories can declare the interactive
        /// server render mode.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
