/*
 * Renders an ecommerce attributes admin page as a Blazor component, building the render tree by
 * hand with RenderTreeBuilder rather than Razor markup. BuildRenderTree lays out the shell (top
 * bar, side navigation, breadcrumb, footer, customizer) and hands the card and the add-attribute
 * modal to static helpers, which mix real elements with raw markup strings. The table body comes
 * from a fixed array of sample rows, turned into one HTML string when the type is initialized. The
 * table carries data-table attributes that no C# here reads. OnAfterRenderAsync loads a table
 * script and runs global setup functions once, on the first render.
 */
using System.Text;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Apps.Ecommerce
{
    [Route("/blazor/apps/ecommerce/attributes")]
    [Attributes.InteractiveServerRenderModeAttribute]
    public class Attributes : ComponentBase
    {
        /// <summary>
        /// One table row. Every field except Active and Avatar is display text inserted verbatim,
        /// so dates and times are preformatted strings rather than parsed values. Avatar picks the
        /// user image number, so 4 gives user-4.jpg.
        /// </summary>
        private sealed record AttributeRow(
            string Name,
            string Type,
            string Values,
            bool Active,
            string CreatedDate,
            string CreatedTime,
            string UpdatedDate,
            string UpdatedTime,
            int Avatar,
            string ModifiedBy,
            string Role);

        /// <summary>
        /// Must stay declared above TableMarkup, because static initializers run in textual order
        /// and BuildTableMarkup reads this array. If it were moved below, the array would still be
        /// null when the table is built, and the type initializer would throw.
        /// </summary>
        private static readonly AttributeRow[] SampleRows =
        {
            new("Color", "Dropdown", "Red, Blue, Green, Black", true, "04 Oct, 2025", "10:00 AM", "09 Oct, 2025", "11:30 AM", 4, "Liam Becker", "Admin"),
            new("Size", "Dropdown", "S, M, L, XL", true, "03 Oct, 2025", "01:20 PM", "08 Oct, 2025", "10:45 AM", 2, "Emma Johnson", "Manager"),
            new("Material", "Text", "Cotton, Leather, Metal", false, "02 Oct, 2025", "04:40 PM", "06 Oct, 2025", "04:10 PM", 3, "Sophia Turner", "Editor"),
            new("Brand", "Dropdown", "Nike, Apple, Samsung", true, "01 Oct, 2025", "11:05 AM", "05 Oct, 2025", "01:25 PM", 6, "Oliver Hayes", "Moderator"),
            new("Warranty", "Number", "6 Months, 1 Year, 2 Years", true, "03 Oct, 2025", "08:50 AM", "07 Oct, 2025", "09:10 AM", 1, "Ava Mitchell", "Admin"),
            new("Weight", "Number", "500g, 1kg, 2kg, 5kg", true, "05 Oct, 2025", "09:00 AM", "09 Oct, 2025", "01:15 PM", 7, "Noah Carter", "Editor"),
            new("Fabric Type", "Text", "Cotton, Silk, Linen, Polyester", true, "04 Oct, 2025", "02:30 PM", "08 Oct, 2025", "03:10 PM", 8, "Chloe Anderson", "Designer"),
            new("Voltage", "Number", "110V, 220V, 240V", true, "01 Oct, 2025", "10:20 AM", "07 Oct, 2025", "09:30 AM", 9, "Lucas Rivera", "Technician"),
            new("Capacity", "Dropdown", "250ml, 500ml, 1L, 2L", false, "03 Oct, 2025", "09:40 AM", "08 Oct, 2025", "05:20 PM", 10, "Amelia Scott", "Supervisor"),
            new("Origin", "Dropdown", "USA, Germany, China, Japan", true, "02 Oct, 2025", "03:15 PM", "09 Oct, 2025", "06:45 PM", 5, "Ethan Brooks", "Admin"),
        };

        /// <summary>
        /// Built once at type initialization and shared by every instance and every render. The
        /// string is never rebuilt afterwards.
        /// </summary>
        private static readonly string TableMarkup = BuildTableMarkup();

        /// <summary>
        /// As a const, it is available to BuildTableMarkup regardless of declaration order. It is
        /// appended unchanged to every row, and the data-table-delete-row marker is left for client
        /// script rather than handled in C#.
        /// </summary>
        private const string ActionsCell =
            "<td><div class=\"d-flex justify-content-center gap-1\">" +
            "<a class=\"btn btn-light btn-icon btn-sm rounded-circle\" href=\"#!\"><i class=\"ti ti-eye fs-lg\"></i></a>" +
            "<a class=\"btn btn-light btn-icon btn-sm rounded-circle\" href=\"#!\"><i class=\"ti ti-edit fs-lg\"></i></a>" +
            "<a class=\"btn btn-light btn-icon btn-sm rounded-circle\" data-table-delete-row href=\"#!\"><i class=\"ti ti-trash fs-lg\"></i></a>" +
            "</div></td>";

        /// <summary>
        /// Used only in OnAfterRenderAsync.
        /// </summary>
        [Inject] private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Null until the first render completes the import, then holds the imported module
        /// reference.
        /// </summary>
        private IJSObjectReference _module0;

        /// <summary>
        /// Sequence numbers are hard-coded per source position so Blazor's diffing can match nodes
        /// between renders. This method uses 0–10 and 200–201, the card uses 20–71 and the modal
        /// uses 100–139, and these numbers must stay fixed. The component has no mutable state, so
        /// every render yields the same tree.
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
            builder.AddComponentParameter(10, "Title", "Attributes");
            builder.CloseComponent();

            // Both helpers close every element they open, which leaves the builder back inside
            // container-fluid, as siblings of the breadcrumb.
            BuildAttributesCard(builder);
            BuildAddAttributeModal(builder);
            // Closes container-fluid, so the footer sits directly inside content-page.
            builder.CloseElement();

            builder.OpenComponent<Footer>(200);
            builder.CloseComponent();
            // Closes content-page, and the next line closes the wrapper.
            builder.CloseElement();
            builder.CloseElement();

            // Rendered after the wrapper is closed, as its sibling rather than its child.
            builder.OpenComponent<Customizer>(201);
            builder.CloseComponent();
        }

        private static void BuildAttributesCard(RenderTreeBuilder builder)
        {
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "row");
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "col-12");
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "card");
            // Valueless attribute. This attribute and the other data-table attributes in the card
            // are not read by any C# here and serve only as markers in the output.
            builder.AddAttribute(26, "data-table");
            builder.AddAttribute(27, "data-table-rows-per-page", "8");

            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "card-header border-light justify-content-between");
            builder.AddMarkupContent(30,
                "<div class=\"d-flex gap-2\"><div class=\"app-search\">" +
                "<input class=\"form-control\" data-table-search placeholder=\"Search attributes...\" type=\"search\">" +
                "<i class=\"ti ti-search app-search-icon text-muted\"></i></div>" +
                "<button class=\"btn btn-danger d-none\" data-table-delete-selected>Delete</button></div>");

            builder.OpenElement(31, "div");
            builder.AddAttribute(32, "class", "d-flex align-items-center gap-2 flex-wrap");
            builder.AddMarkupContent(33, "<span class=\"me-2 fw-semibold\">Filter By:</span>");

            builder.OpenElement(34, "div");
            builder.AddAttribute(35, "class", "app-search");
            builder.OpenElement(36, "select");
            builder.AddAttribute(37, "class", "form-select form-control my-1 my-md-0");
            // The key attri-type matches the data-column on the Type header in TableMarkup, which
            // ties this filter to that column. The first option has the value All but shows the
            // text Type.
            builder.AddAttribute(38, "data-table-filter", "attri-type");
            // Calls step by three because AddOption uses sequence, sequence+1 and sequence+2. For
            // example, 40 covers 40–42, so the next call starts at 43.
            AddOption(builder, 40, "All", "Type");
            AddOption(builder, 43, "Dropdown", "Dropdown");
            AddOption(builder, 46, "Text", "Text");
            AddOption(builder, 49, "Number", "Number");
            builder.CloseElement();
            builder.AddMarkupContent(52, "<i class=\"ti ti-wand app-search-icon text-muted\"></i>");
            builder.CloseElement();

            builder.OpenElement(53, "div");
            builder.OpenElement(54, "select");
            builder.AddAttribute(55, "class", "form-select form-control my-1 my-md-0");
            builder.AddAttribute(56, "data-table-set-rows-per-page");
            AddOption(builder, 57, "5", "5");
            AddOption(builder, 60, "10", "10");
            AddOption(builder, 63, "15", "15");
            AddOption(builder, 66, "20", "20");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(69,
                "<div class=\"d-flex gap-1\"><a class=\"btn btn-danger ms-1\" data-bs-toggle=\"modal\" href=\"#addAttributeModal\">" +
                "<i class=\"ti ti-plus fs-sm me-2\"></i> Add Attribute</a></div>");
            builder.CloseElement();

            // Added as raw markup, so the row values reach the browser unencoded and any markup
            // characters in them are parsed as HTML.
            builder.AddMarkupContent(70, TableMarkup);
            builder.AddMarkupContent(71,
                "<div class=\"card-footer border-0\"><div class=\"d-flex justify-content-between align-items-center\">" +
                "<div data-table-pagination-info=\"products\"></div>" +
                "<div data-table-pagination></div></div></div>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        private static void BuildAddAttributeModal(RenderTreeBuilder builder)
        {
            // The id is the target of the Add Attribute link's href with data-bs-toggle, and
            // aria-labelledby points at the title's h5 id inside the header markup.
            builder.OpenElement(100, "div");
            builder.AddAttribute(101, "aria-hidden", "true");
            builder.AddAttribute(102, "aria-labelledby", "addAttributeModalLabel");
            builder.AddAttribute(103, "class", "modal fade");
            builder.AddAttribute(104, "id", "addAttributeModal");
            builder.AddAttribute(105, "tabindex", "-1");
            builder.OpenElement(106, "div");
            builder.AddAttribute(107, "class", "modal-dialog modal-dialog-centered modal-lg");
            builder.OpenElement(108, "div");
            builder.AddAttribute(109, "class", "modal-content border-light rounded-3 shadow-sm");
            builder.AddMarkupContent(110,
                "<div class=\"modal-header\"><h5 class=\"modal-title fw-semibold\" id=\"addAttributeModalLabel\">" +
                "<i class=\"ti ti-circle-dashed-plus me-2\"></i> Add New Attribute</h5>" +
                "<button aria-label=\"Close\" class=\"btn-close\" data-bs-dismiss=\"modal\" type=\"button\"></button></div>");

            builder.OpenElement(111, "form");
            builder.AddAttribute(112, "id", "addAttributeForm");
            builder.OpenElement(113, "div");
            builder.AddAttribute(114, "class", "modal-body");
            builder.OpenElement(115, "div");
            builder.AddAttribute(116, "class", "row g-3");
            builder.AddMarkupContent(117,
                "<div class=\"col-md-6\"><label class=\"form-label fw-semibold\" for=\"attributeName\">Attribute Name</label>" +
                "<input class=\"form-control\" id=\"attributeName\" placeholder=\"e.g. Color, Size, Material\" required type=\"text\"></div>");

            builder.OpenElement(118, "div");
            builder.AddAttribute(119, "class", "col-md-6");
            builder.AddMarkupContent(120, "<label class=\"form-label fw-semibold\" for=\"attributeType\">Type</label>");
            builder.OpenElement(121, "select");
            builder.AddAttribute(122, "class", "form-select");
            builder.AddAttribute(123, "id", "attributeType");
            builder.AddAttribute(124, "required");
            // The empty value on this placeholder, combined with required on the select, makes
            // browser validation block submission until a real type is chosen.
            AddOption(builder, 125, "", "Select Type");
            AddOption(builder, 128, "Dropdown", "Dropdown");
            AddOption(builder, 131, "Text", "Text");
            AddOption(builder, 134, "Number", "Number");
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(137,
                "<div class=\"col-12\"><label class=\"form-label fw-semibold\" for=\"attributeValues\">Values</label>" +
                "<textarea class=\"form-control\" id=\"attributeValues\" placeholder=\"Separate multiple values with commas (e.g. Red, Blue, Green)\" rows=\"2\"></textarea>" +
                "<small class=\"text-muted d-block mt-1\">Applicable only for Dropdown or selectable attributes.</small></div>");
            // The switch starts checked, so the form defaults to an active attribute.
            builder.AddMarkupContent(138,
                "<div class=\"col-12\"><div class=\"form-check form-switch\"><input checked class=\"form-check-input\" id=\"attributeStatus\" type=\"checkbox\">" +
                "<label class=\"form-check-label fw-semibold\" for=\"attributeStatus\">Active</label></div></div>");
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(139,
                "<div class=\"modal-footer\"><button class=\"btn btn-light\" data-bs-dismiss=\"modal\" type=\"button\">Cancel</button>" +
                "<button class=\"btn btn-danger\" type=\"submit\"><i class=\"ti ti-device-floppy me-1\"></i> Save Attribute</button></div>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Takes three consecutive sequence numbers (element, value attribute, text), so callers
        /// must leave a gap of at least three between calls. The text is added through AddContent,
        /// which means it is encoded rather than parsed as markup.
        /// </summary>
        private static void AddOption(RenderTreeBuilder builder, int sequence, string value, string text)
        {
            builder.OpenElement(sequence, "option");
            builder.AddAttribute(sequence + 1, "value", value);
            builder.AddContent(sequence + 2, text);
            builder.CloseElement();
        }

        /// <summary>
        /// Concatenates the header row and one tr per SampleRows entry into a single string. It is
        /// called only from the TableMarkup initializer.
        /// </summary>
        private static string BuildTableMarkup()
        {
            var markup = new StringBuilder();
            markup.Append("<div class=\"table-responsive\"><table class=\"table table-custom table-centered table-select table-hover w-100 mb-0\">");
            markup.Append("<thead class=\"bg-light align-middle bg-opacity-25 thead-sm\"><tr class=\"text-uppercase fs-xxs\">");
            markup.Append("<th class=\"ps-3\" style=\"width: 1%\"><input class=\"form-check-input form-check-input-light fs-14 mt-0\" data-table-select-all id=\"select-all-attributes\" type=\"checkbox\"></th>");
            markup.Append("<th data-table-sort>Attribute Name</th>");
            markup.Append("<th data-column=\"attri-type\" data-table-sort>Type</th>");
            markup.Append("<th data-table-sort>Values</th>");
            markup.Append("<th>Status</th>");
            markup.Append("<th data-table-sort>Created Date</th>");
            markup.Append("<th data-table-sort>Last Updated</th>");
            markup.Append("<th data-table-sort>Last Modified By</th>");
            markup.Append("<th class=\"text-center\" style=\"width: 1%\">Actions</th></tr></thead>");
            markup.Append("<tbody>");

            foreach (var row in SampleRows)
            {
                // Carries its own trailing space, so an active row produces <input checked
                // class=...> and an inactive one produces <input class=...>.
                string checkedAttribute = row.Active ? "checked " : "";
                markup.Append("<tr><td class=\"ps-3\"><input class=\"form-check-input form-check-input-light fs-14 mt-0\" type=\"checkbox\"></td>");
                markup.Append($"<td><h6 class=\"mb-0 fw-medium fs-base\">{row.Name}</h6></td>");
                markup.Append($"<td>{row.Type}</td>");
                markup.Append($"<td><span class=\"text-muted\">{row.Values}</span></td>");
                markup.Append($"<td><div class=\"form-check form-switch\"><input {checkedAttribute}class=\"form-check-input\" type=\"checkbox\"></div></td>");
                markup.Append($"<td>{row.CreatedDate} <small class=\"text-muted\">{row.CreatedTime}</small></td>");
                markup.Append($"<td>{row.UpdatedDate} <small class=\"text-muted\">{row.UpdatedTime}</small></td>");
                // The Avatar number fills both the alt text and the image path, so 7 yields alt
                // avatar-7 and the file user-7.jpg.
                markup.Append($"<td><div class=\"d-flex align-items-center gap-2\"><div class=\"avatar avatar-sm\"><img alt=\"avatar-{row.Avatar}\" class=\"img-fluid rounded-circle\" src=\"/base/inspinia-blazor/images/users/user-{row.Avatar}.jpg\"></div>");
                markup.Append($"<div><h6 class=\"mb-0 fw-semibold\">{row.ModifiedBy}</h6><p class=\"text-muted fs-xs mb-0\">{row.Role}</p></div></div></td>");
                markup.Append(ActionsCell);
                markup.Append("</tr>");
            }

            markup.Append("</tbody></table></div>");
            return markup.ToString();
        }

        /// <summary>
        /// Interop runs only on the first render, once the DOM exists, and later renders skip it so
        /// the module is not re-imported and the setup functions are not run again. The three calls
        /// go through JsRuntime by global function name, not through _module0. Each one awaits the
        /// previous, so they run in this order after the import resolves.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                _module0 = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/custom-table.js");
                await JsRuntime.InvokeVoidAsync("loadCustomTable");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Returns RenderMode.InteractiveServer as its mode, which fixes this component to
        /// interactive server rendering.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
