/*
 * Renders a server-interactive client list page by writing the render tree by hand instead of
 * using Razor markup. BuildRenderTree emits a breadcrumb and a card holding a search and delete
 * header, three select filters built by AddFilter, a table whose body gets one row per ClientRow
 * from AddClientRow, and a pagination footer. The markup carries data-table-* attributes and no
 * .NET event handlers. Any searching, sorting, filtering, paging or deleting is left to the
 * JavaScript that OnAfterRenderAsync imports and calls once, after the first render.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.OtherApps;


/// <summary>
/// The render mode comes from the nested attribute class at the bottom of this type, which returns
/// RenderMode.InteractiveServer.
/// </summary>
[Clients.InteractiveServerRenderMode]
[Route("/blazor/templates/clients")]
public class Clients : ComponentBase
{

    /// <summary>
    /// Shared by all three select elements that AddFilter builds.
    /// </summary>
    private const string SelectClass = "form-select form-control my-1 my-md-0";

    /// <summary>
    /// Raw markup inserted with AddMarkupContent is emitted as one block. The search input and
    /// delete button get no Blazor handlers; they expose only data-table-* attributes.
    /// </summary>
    private const string HeaderActionsMarkup =
        "<div class=\"d-flex gap-2\">" +
        "<div class=\"app-search\"><input data-table-search type=\"text\" class=\"form-control\" placeholder=\"Search clients...\">" +
        "<i data-lucide=\"search\" class=\"app-search-icon text-muted\"></i></div>" +
        "<button data-table-delete-selected class=\"btn btn-danger d-none\">Delete</button>" +
        "<button type=\"submit\" class=\"btn btn-purple rounded-circle btn-icon\"><i class=\"ti ti-plus fs-lg\"></i></button>" +
        "</div>";

    /// <summary>
    /// The first column holds a select-all checkbox. The sort attribute on the name column has the
    /// value "name", which matches the data-sort="name" that AddClientRow puts on each name link.
    /// </summary>
    private const string TableHeadMarkup =
        "<thead class=\"bg-light bg-opacity-25 thead-sm\"><tr class=\"text-uppercase fs-xxs\">" +
        "<th scope=\"col\" style=\"width: 1%;\"><input data-table-select-all class=\"form-check-input form-check-input-light fs-14 mt-0\" type=\"checkbox\" id=\"checkAll\" value=\"option\"></th>" +
        "<th data-table-sort=\"name\">Clients Name</th>" +
        "<th data-table-sort>Phone</th>" +
        "<th data-table-sort data-column=\"country\">Country</th>" +
        "<th data-table-sort>Enrolled</th>" +
        "<th data-table-sort data-column=\"type\">Type</th>" +
        "<th data-table-sort>Job Title</th>" +
        "<th data-table-sort>Status</th>" +
        "<th class=\"text-center\">Actions</th>" +
        "</tr></thead>";

    private const string FooterMarkup =
        "<div class=\"card-footer border-0\"><div class=\"d-flex justify-content-between align-items-center\">" +
        "<div data-table-pagination-info=\"clients\"></div>" +
        "<div data-table-pagination></div>" +
        "</div></div>";

    /// <summary>
    /// In each pair, Value becomes the option's value attribute and Text its visible label. The
    /// "All" entry comes first, so a browser shows it by default, since no option is marked
    /// selected.
    /// </summary>
    private static readonly (string Value, string Text)[] CountryOptions =
    {
        ("All", "Country"),
        ("US", "USA"),
        ("UK", "UK"),
        ("AU", "Australia"),
        ("DE", "Germany"),
        ("IN", "India")
    };

    private static readonly (string Value, string Text)[] TypeOptions =
    {
        ("All", "Project Type"),
        ("Project", "Project"),
        ("Contract", "Contract"),
        ("Retainer", "Retainer"),
        ("Dashboard", "Dashboard")
    };

    private static readonly (string Value, string Text)[] RowsPerPageOptions =
    {
        ("5", "5"),
        ("10", "10"),
        ("15", "15"),
        ("20", "20")
    };

    /// <summary>
    /// Rows render in array order, not by Avatar number. Only the first row passes ActionHref; the
    /// rest take the record's default "#".
    /// </summary>
    private static readonly ClientRow[] ClientRows =
    {
        new(7, "Emily Parker", "emily@clients.example", "+1 (415) 555-0142", "us", "US", "Feb 2, 2024", "Project", "Frontend Developer", "Active", "javascript:void(0);"),
        new(3, "Liam Scott", "liam@clients.example", "+44 20 7946 0958", "gb", "UK", "Jan 15, 2024", "Contract", "UI/UX Designer", "Pending"),
        new(4, "Sofia Müller", "sofia@clients.example", "+49 89 5550 0101", "de", "DE", "Mar 12, 2024", "Project", "Visual Designer", "Active"),
        new(5, "Carlos Méndez", "carlos@clients.example", "+52 55 5550 0102", "mx", "MX", "Jan 8, 2024", "Contract", "Full Stack Developer", "Inactive"),
        new(6, "Nina Patel", "nina@clients.example", "+91 55500 00103", "in", "IN", "Feb 19, 2024", "Project", "Brand Strategist", "Active"),
        new(8, "Oliver Chen", "oliver@clients.example", "+65 5550 0104", "sg", "SG", "Jan 30, 2024", "Retainer", "Creative Director", "Pending"),
        new(9, "Maya Tanaka", "maya@clients.example", "+81 3 5550 0105", "jp", "JP", "Mar 5, 2024", "Project", "Product Designer", "Active"),
        new(10, "Lucas Ferreira", "lucas@clients.example", "+55 11 55500 0106", "br", "BR", "Feb 24, 2024", "Contract", "Backend Engineer", "Active"),
        new(1, "Anna Schmidt", "anna@clients.example", "+49 30 5550 0107", "de", "DE", "Mar 9, 2024", "Retainer", "UX Consultant", "Pending"),
        new(2, "Jason Lee", "jason@clients.example", "+61 2 5550 0108", "au", "AU", "Mar 14, 2024", "Contract", "Web Developer", "Active")
    };

    private IJSObjectReference? _module;


    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// Sequence numbers are fixed literals tied to source position so the diff can match frames
    /// between renders. The helpers open regions so they can number from zero again.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");

        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Clients");
        builder.AddComponentParameter(4, "SubTitle", "Apps");
        builder.CloseComponent();

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "row justify-content-center");
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "col-xxl-10");
        builder.OpenElement(9, "div");
        // An attribute added without a value renders as a bare boolean attribute, for script to
        // detect by its presence.
        builder.AddAttribute(10, "data-table");
        builder.AddAttribute(11, "data-table-rows-per-page", "8");
        builder.AddAttribute(12, "class", "card");

        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "card-header border-light justify-content-between");
        builder.AddMarkupContent(15, HeaderActionsMarkup);
        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "d-flex align-items-center gap-2");
        builder.AddMarkupContent(18, "<span class=\"me-2 fw-semibold\">Filter By:</span>");
        // Each filter gets its own outer sequence number, and each opens a region, so their inner
        // numbers cannot collide.
        AddFilter(builder, 19, "data-table-filter", "country", "globe", CountryOptions);
        AddFilter(builder, 20, "data-table-filter", "type", "layout", TypeOptions);
        // Null value and null icon give a bare data-table-set-rows-per-page attribute, no
        // app-search class and no trailing icon.
        AddFilter(builder, 21, "data-table-set-rows-per-page", null, null, RowsPerPageOptions);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "table-responsive");
        builder.OpenElement(24, "table");
        builder.AddAttribute(25, "class", "table table-custom table-centered table-select table-hover w-100 mb-0");
        builder.AddMarkupContent(26, TableHeadMarkup);
        builder.OpenElement(27, "tbody");
        // Every row uses sequence 28 and has no key, so on a re-render rows are matched by
        // position.
        foreach (var client in ClientRows)
        {
            AddClientRow(builder, 28, client);
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(29, FooterMarkup);

        // These four closes end, in order, the card, the col-xxl-10 column, the row and the
        // container.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {

        // Running only on the first render stops later renders from importing the module and
        // running the loaders again.
        if (firstRender)
        {
            // The import is awaited before the loaders run. The returned module reference is kept
            // in _module.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>(
                "import",
                "/base/inspinia-blazor/js/templates/custom-table.js"
            );

            // These calls go through IJSRuntime and not through _module, so each name must resolve
            // as a global function. They run one after another, in this order.
            await JsRuntime.InvokeVoidAsync("loadCustomTable");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Builds one select, optionally wrapped with an icon. Example: attributeName
    /// "data-table-filter", value "country" and icon "globe" give a div with class app-search
    /// holding a select with data-table-filter="country" and then an icon element with
    /// data-lucide="globe".
    /// </summary>
    private static void AddFilter(RenderTreeBuilder builder, int sequence, string attributeName, string? attributeValue, string? icon, (string Value, string Text)[] options)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        // The icon argument controls both the wrapper class and the trailing icon, so the two
        // always appear together or not at all.
        if (icon != null)
        {
            builder.AddAttribute(1, "class", "app-search");
        }

        builder.OpenElement(2, "select");
        // Sequences 3 and 4 are separate branches, so the diff can tell a valued attribute from a
        // bare one.
        if (attributeValue != null)
        {
            builder.AddAttribute(3, attributeName, attributeValue);
        }
        else
        {
            builder.AddAttribute(4, attributeName);
        }
        builder.AddAttribute(5, "class", SelectClass);
        foreach (var (value, text) in options)
        {
            // The option sequence numbers repeat on every loop pass, as usual for loops; options
            // are matched by position.
            builder.OpenElement(6, "option");
            builder.AddAttribute(7, "value", value);
            builder.AddContent(8, text);
            builder.CloseElement();
        }
        builder.CloseElement();

        if (icon != null)
        {
            // The icon name is put into raw markup without escaping. Here it only ever comes from
            // the string literals passed in BuildRenderTree.
            builder.AddMarkupContent(9, $"<i data-lucide=\"{icon}\" class=\"app-search-icon text-muted\"></i>");
        }
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Emits one table row for a client inside its own region. The nine cells match the nine header
    /// columns in TableHeadMarkup, in the same order.
    /// </summary>
    private static void AddClientRow(RenderTreeBuilder builder, int sequence, ClientRow client)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "tr");
        builder.AddMarkupContent(1, "<td><input class=\"form-check-input form-check-input-light fs-14 mt-0\" type=\"checkbox\" value=\"option\"></td>");

        builder.OpenElement(2, "td");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "d-flex justify-content-start align-items-center gap-2");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "avatar avatar-sm");
        builder.OpenElement(7, "img");
        // The path and alt text come from the Avatar number. For example, Avatar 7 gives
        // user-7.jpg and alt "avatar-7".
        builder.AddAttribute(8, "src", $"/base/inspinia-blazor/images/users/user-{client.Avatar}.jpg");
        builder.AddAttribute(9, "alt", $"avatar-{client.Avatar}");
        builder.AddAttribute(10, "class", "img-fluid rounded-circle");
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(11, "div");
        builder.OpenElement(12, "h5");
        builder.AddAttribute(13, "class", "text-nowrap mb-0 lh-base fs-base");
        builder.OpenElement(14, "a");
        builder.AddAttribute(15, "data-sort", "name");
        builder.AddAttribute(16, "href", "pages-profile");
        builder.AddAttribute(17, "class", "link-reset");
        builder.AddContent(18, client.Name);
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(19, "p");
        builder.AddAttribute(20, "class", "text-muted fs-xs mb-0");
        builder.AddContent(21, client.Email);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(22, "td");
        builder.AddContent(23, client.Phone);
        builder.CloseElement();

        builder.OpenElement(24, "td");
        builder.OpenElement(25, "span");
        builder.AddAttribute(26, "class", "badge p-1 text-bg-light fs-sm");
        builder.OpenElement(27, "img");
        // Flag is a lowercase code used only for the image file, separate from the displayed
        // Country. For example, Liam Scott loads flags/gb.svg but shows "UK".
        builder.AddAttribute(28, "src", $"/base/inspinia-blazor/images/flags/{client.Flag}.svg");
        builder.AddAttribute(29, "alt", "");
        builder.AddAttribute(30, "class", "rounded-circle me-1");
        builder.AddAttribute(31, "height", "12");
        builder.CloseElement();
        // The leading space separates the flag image from the country text.
        builder.AddContent(32, " " + client.Country);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(33, "td");
        builder.AddContent(34, client.Enrolled);
        builder.CloseElement();

        builder.OpenElement(35, "td");
        builder.AddContent(36, client.Type);
        builder.CloseElement();

        builder.OpenElement(37, "td");
        builder.AddContent(38, client.JobTitle);
        builder.CloseElement();

        builder.OpenElement(39, "td");
        builder.OpenElement(40, "span");
        // StatusColor fills both parts of the class. For example, "Pending" gives "badge
        // bg-warning-subtle text-warning badge-label".
        builder.AddAttribute(41, "class", $"badge bg-{client.StatusColor}-subtle text-{client.StatusColor} badge-label");
        builder.AddContent(42, client.Status);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(43, "td");
        builder.OpenElement(44, "div");
        builder.AddAttribute(45, "class", "d-flex align-items-center justify-content-center gap-1");

        builder.OpenElement(46, "a");
        // The view and edit buttons both link to the same ActionHref.
        builder.AddAttribute(47, "href", client.ActionHref);
        builder.AddAttribute(48, "class", "btn btn-light btn-icon btn-sm rounded-circle");
        builder.AddMarkupContent(49, "<i class=\"ti ti-eye fs-lg\"></i>");
        builder.CloseElement();

        builder.OpenElement(50, "a");
        builder.AddAttribute(51, "href", client.ActionHref);
        builder.AddAttribute(52, "class", "btn btn-light btn-icon btn-sm rounded-circle");
        builder.AddMarkupContent(53, "<i class=\"ti ti-edit fs-lg\"></i>");
        builder.CloseElement();

        builder.OpenElement(54, "a");
        builder.AddAttribute(55, "href", "#");
        // The delete link is a bare marker attribute with href "#"; no server-side handler is
        // attached.
        builder.AddAttribute(56, "data-table-delete-row");
        builder.AddAttribute(57, "class", "btn btn-light btn-icon btn-sm rounded-circle");
        builder.AddMarkupContent(58, "<i class=\"ti ti-trash fs-lg\"></i>");
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Holds display strings only; dates and phone numbers are shown exactly as given, with no
    /// parsing.
    /// </summary>
    private sealed record ClientRow(
        int Avatar,
        string Name,
        string Email,
        string Phone,
        string Flag,
        string Country,
        string Enrolled,
        string Type,
        string JobTitle,
        string Status,
        string ActionHref = "#")
    {
        /// <summary>
        /// Only the exact strings "Active" and "Pending" map to success and warning. Any other
        /// value, such as "Inactive", falls through to danger.
        /// </summary>
        public string StatusColor => Status switch
        {
            "Active" => "success",
            "Pending" => "warning",
            _ => "danger"
        };
    }

    /// <summary>
    /// The nested attribute class lets this component declare its render mode through an attribute.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }

}
