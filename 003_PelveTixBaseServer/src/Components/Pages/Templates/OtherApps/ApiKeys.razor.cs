/*
 * Builds a static API keys admin page at the route below, with a breadcrumb, four summary cards, a
 * filter and search bar, a table of ten fixed client rows and a pagination footer. The cards and
 * table are turned into HTML strings once, from static tuple arrays. BuildRenderTree writes those
 * strings as raw markup and builds the select lists with RenderTreeBuilder calls. After the first
 * interactive render, OnAfterRenderAsync imports two script files through JS interop and calls
 * four global functions by name.
 */
using System.Text;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.OtherApps
{
    /// <summary>
    /// The second attribute applies the nested InteractiveServerRenderModeAttribute at the bottom
    /// of this class. It makes the component interactive on the server, which OnAfterRenderAsync
    /// and the JS interop calls depend on.
    /// </summary>
    [Route("/blazor/templates/api-keys")]
    [ApiKeys.InteractiveServerRenderMode]
    public class ApiKeys : ComponentBase
    {
        /// <summary>
        /// Shared by the status select, the region select and the rows-per-page select, so changing
        /// it restyles all three.
        /// </summary>
        private const string SelectClass = "form-select form-control my-1 my-md-0";

        /// <summary>
        /// Each tuple becomes one card in BuildStatCardsMarkup. ChartId becomes the id of an empty
        /// div under the card, which nothing in this class fills.
        /// </summary>
        private static readonly (string AvatarClass, string Icon, string Title, string Value, string ChartId)[] StatCards =
        {
            ("avatar-xl bg-light text-primary rounded-circle", "ti-server-2", "Total API Calls", "1,254,300", "chart-api-calls"),
            ("avatar-xl bg-light text-success rounded-circle p-3 fs-4", "ti-checks", "Successful Conversions", "1,192,450", "chart-successful-conversions"),
            ("avatar-xl bg-light text-danger rounded-circle p-3 fs-4", "ti-alert-triangle", "Failed Requests", "61,850", "chart-failed-requests"),
            ("avatar-xl bg-light text-info rounded-circle p-3 fs-4", "ti-code-dots", "Active Endpoints", "143", "chart-active-endpoints"),
        };

        /// <summary>
        /// The first entry pairs the value "All" with the column label as its text. Because it is
        /// rendered as the first option, the browser selects it by default and it works as the
        /// unfiltered state.
        /// </summary>
        private static readonly (string Value, string Text)[] StatusOptions =
        {
            ("All", "Status"),
            ("Active", "Active"),
            ("Pending", "Pending"),
            ("Revoked", "Revoked"),
            ("Suspended", "Suspended"),
            ("Expired", "Expired"),
        };

        private static readonly (string Value, string Text)[] RegionOptions =
        {
            ("All", "Region"),
            ("US", "USA"),
            ("UK", "UK"),
            ("IN", "India"),
            ("DE", "Germany"),
            ("AU", "Australia"),
        };

        /// <summary>
        /// Values are strings because they are written straight into option value attributes.
        /// </summary>
        private static readonly (string Value, string Text)[] RowsPerPageOptions =
        {
            ("5", "5"),
            ("10", "10"),
            ("15", "15"),
            ("20", "20"),
        };

        /// <summary>
        /// Avatar is put into an image path (for example 2 gives user-2.jpg) and Flag into a flag
        /// image path. KeyId becomes both the readonly input's id and the copy button's "#"
        /// selector, so it must stay unique across rows.
        /// </summary>
        private static readonly (string App, int Avatar, string Owner, string KeyId, string Key, string BadgeClass, string Status, string Created, string Expires, string Flag, string Region)[] ApiClients =
        {
            ("APINexus", 2, "Mark Reynolds", "keyOne", "e4A7Fc98z120XYz776abc90MNZ", "bg-warning-subtle text-warning", "Pending", "Jan 10, 2025", "Nov 15, 2025", "de", "DE"),
            ("DataPulse", 4, "Sophia Turner", "keyTwo", "9BcD456Xy78LmN0zPQR12sA3Z", "bg-danger-subtle text-danger", "Revoked", "Mar 5, 2025", "Aug 20, 2025", "gb", "UK"),
            ("AuthKit", 5, "Liam Watson", "keyThree", "ZZ99xC8K23Fm10TyPLqZa17d", "bg-success-subtle text-success", "Active", "Apr 22, 2025", "Dec 31, 2025", "in", "IN"),
            ("APIxEdge", 2, "Ava Turner", "keyFour", "XY91kLpB42Ga98WxRTzEe55n", "bg-warning-subtle text-warning", "Pending", "Apr 10, 2025", "Oct 10, 2025", "us", "US"),
            ("DataLinker", 7, "Noah Reed", "keyFive", "BB22zWqT65Op90VxMLaRt18c", "bg-danger-subtle text-danger", "Suspended", "Mar 15, 2025", "Sep 15, 2025", "de", "DE"),
            ("WebhookMate", 3, "Sophia Lee", "keySix", "RM19yUlP75Kl44YvNJdHg09s", "bg-success-subtle text-success", "Active", "Jan 01, 2025", "Dec 31, 2025", "gb", "UK"),
            ("DevPortal", 4, "Mason Clark", "keySeven", "AA47qBcJ61Tr77WpKKzTy39k", "bg-info-subtle text-info", "Trial", "Feb 01, 2025", "May 01, 2025", "au", "AU"),
            ("NotifyX", 6, "Ella James", "keyEight", "ZP83mXcD28Uv11MtYYoXx03b", "bg-success-subtle text-success", "Active", "Apr 01, 2025", "Jan 01, 2026", "ca", "CA"),
            ("TokenVault", 8, "Lucas Hill", "keyNine", "LK35yTrF82Lo99UiSSpPr47x", "bg-secondary-subtle text-secondary", "Expired", "Jul 15, 2024", "Jan 15, 2025", "fr", "FR"),
            ("StreamAPI", 9, "Mia Bennett", "keyTen", "DW64aUvQ11Gh32PpDDjWw72t", "bg-success-subtle text-success", "Active", "Mar 05, 2025", "Dec 05, 2025", "in", "IN"),
        };

        /// <summary>
        /// Added with AddMarkupContent, so it is inserted as raw HTML rather than built element by
        /// element.
        /// </summary>
        private const string SearchMarkup =
            "<div class=\"d-flex gap-2\">" +
            "<div class=\"app-search\">" +
            "<input data-table-search type=\"text\" class=\"form-control\" placeholder=\"Search API clients...\">\r\n" +
            "<i data-lucide=\"search\" class=\"app-search-icon text-muted\"></i>" +
            "</div>\r\n" +
            "<button data-table-delete-selected class=\"btn btn-danger d-none\">Delete</button>\r\n" +
            "<button type=\"submit\" class=\"btn btn-purple rounded-circle btn-icon\"><i class=\"ti ti-plus fs-lg\"></i></button>" +
            "</div>\r\n";

        /// <summary>
        /// Ends with an open tbody tag that BuildTableMarkup fills with rows and TableFootMarkup
        /// closes, so the two constants must stay matched.
        /// </summary>
        private const string TableHeadMarkup =
            "<div class=\"table-responsive\">" +
            "<table class=\"table table-custom table-centered table-hover w-100 mb-0\">" +
            "<thead class=\"bg-light bg-opacity-25 thead-sm\">" +
            "<tr class=\"text-uppercase fs-xxs\">" +
            "<th scope=\"col\" style=\"width: 1%;\"><input class=\"form-check-input form-check-input-light fs-14 mt-0\" data-table-select-all type=\"checkbox\" value=\"option\"></th>\r\n" +
            "<th data-table-sort>Name</th>\r\n" +
            "<th data-table-sort=\"name\">Created By</th>\r\n" +
            "<th>API Key</th>\r\n" +
            "<th data-table-sort data-column=\"status\">Status</th>\r\n" +
            "<th data-table-sort>Created</th>\r\n" +
            "<th data-table-sort>Expired</th>\r\n" +
            "<th data-table-sort data-column=\"region\">Region</th>\r\n" +
            "<th class=\"text-center\">Actions</th>" +
            "</tr>" +
            "</thead>\r\n" +
            "<tbody>";

        private const string TableFootMarkup = "</tbody></table></div>\r\n";

        /// <summary>
        /// Copied into the last cell of every row, so each row gets the same three links.
        /// </summary>
        private const string RowActionsMarkup =
            "<div class=\"d-flex align-items-center justify-content-center gap-1\">" +
            "<a href=\"#\" class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-eye fs-lg\"></i></a>\r\n" +
            "<a href=\"#\" class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-edit fs-lg\"></i></a>\r\n" +
            "<a href=\"#\" data-table-delete-row class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-trash fs-lg\"></i></a>" +
            "</div>";

        /// <summary>
        /// The two inner divs are rendered empty; nothing in this class fills them.
        /// </summary>
        private const string FooterMarkup =
            "<div class=\"card-footer border-0\">" +
            "<div class=\"d-flex justify-content-between align-items-center\">" +
            "<div data-table-pagination-info=\"apis\"></div>\r\n" +
            "<div data-table-pagination></div>" +
            "</div>" +
            "</div>";

        /// <summary>
        /// Static field initializers run in the order they are written, so StatCards and ApiClients
        /// must stay above these two fields. If either array were declared below them, it would
        /// still be null when its Build method enumerates it, and type initialization would fail.
        /// </summary>
        private static readonly string StatCardsMarkup = BuildStatCardsMarkup();
        private static readonly string TableMarkup = BuildTableMarkup();

        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        private IJSObjectReference? _module;

        /// <summary>
        /// Sequence numbers 0 to 24 are fixed literals so Blazor can match frames between renders.
        /// There are six open elements and six closes, and the nesting is container, row, column,
        /// card, header, filter bar.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");

            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "API Keys");
            builder.AddComponentParameter(4, "SubTitle", "Apps");
            builder.CloseComponent();

            builder.AddMarkupContent(5, StatCardsMarkup);

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "row");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "col-12");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "data-table");
            builder.AddAttribute(12, "data-table-rows-per-page", "8");
            builder.AddAttribute(13, "class", "card");

            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "card-header border-light justify-content-between");
            builder.AddMarkupContent(16, SearchMarkup);

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "d-flex align-items-center gap-2");
            builder.AddMarkupContent(19, "<span class=\"me-2 fw-semibold\">Filter By:</span>\r\n");
            // Each helper receives a single outer sequence number and opens its own region, so its
            // internal numbers can restart at 0 without clashing with this method's numbering.
            AddFilterSelect(builder, 20, "status", "circle-check", StatusOptions);
            AddFilterSelect(builder, 21, "region", "globe", RegionOptions);
            AddRowsPerPageSelect(builder, 22);
            // The first close ends the filter bar and the second ends the card header, so the
            // table and footer markup become children of the card.
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(23, TableMarkup);
            builder.AddMarkupContent(24, FooterMarkup);

            // These four closes end the card, the column, the row and the container, matching the
            // opens in reverse order.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Guarded by firstRender so the script imports and load calls happen once per component
        /// instance, not on later re-renders.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Invoking the identifier "import" runs the browser's dynamic module import and
                // returns a reference to the loaded module.
                IJSObjectReference module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", new[] { $"/base/inspinia-blazor/js/templates/custom-table.js" });
                _module = module;
                // Each call is awaited before the next, so the four global functions run strictly
                // in the order written, after both imports have been requested.
                await JsRuntime.InvokeVoidAsync("loadCustomTable");
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", new[] { "/base/inspinia-blazor/js/templates/api-keys.js" });
                await JsRuntime.InvokeVoidAsync("loadApiKeys");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// For example, sequence 20 with "status" renders a div holding a select with
        /// data-table-filter="status", its options, and then the icon element after the select
        /// inside the same div.
        /// </summary>
        private static void AddFilterSelect(RenderTreeBuilder builder, int sequence, string filter, string icon, (string Value, string Text)[] options)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "app-search");
            builder.OpenElement(2, "select");
            builder.AddAttribute(3, "data-table-filter", filter);
            builder.AddAttribute(4, "class", SelectClass);
            AddOptions(builder, 5, options);
            builder.CloseElement();
            builder.AddMarkupContent(6, $"\r\n<i data-lucide=\"{icon}\" class=\"app-search-icon text-muted\"></i>");
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Unlike the filter selects, this one carries a valueless data-table-set-rows-per-page
        /// attribute and has no wrapping class or icon.
        /// </summary>
        private static void AddRowsPerPageSelect(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.OpenElement(1, "select");
            builder.AddAttribute(2, "data-table-set-rows-per-page");
            builder.AddAttribute(3, "class", SelectClass);
            AddOptions(builder, 4, RowsPerPageOptions);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Within the region, each option reuses sequences 0 to 2 on every loop pass, which Blazor
        /// allows for loops. AddContent HTML-encodes the option text, unlike the raw markup used
        /// elsewhere.
        /// </summary>
        private static void AddOptions(RenderTreeBuilder builder, int sequence, (string Value, string Text)[] options)
        {
            builder.OpenRegion(sequence);
            foreach (var (value, text) in options)
            {
                builder.OpenElement(0, "option");
                builder.AddAttribute(1, "value", value);
                builder.AddContent(2, text);
                builder.CloseElement();
            }
            builder.CloseRegion();
        }

        /// <summary>
        /// With the four StatCards entries, this produces one "row g-3" div holding four column
        /// divs. Each column has an icon avatar, title, value and chart placeholder. Field values
        /// are interpolated without encoding.
        /// </summary>
        private static string BuildStatCardsMarkup()
        {
            var markup = new StringBuilder("\r\n<div class=\"row g-3\">");
            foreach (var card in StatCards)
            {
                markup.Append("<div class=\"col-md-6 col-lg-3\"><div class=\"card\"><div class=\"card-body\">")
                    .Append("<div class=\"d-flex align-items-center gap-3\">")
                    .Append($"<div class=\"{card.AvatarClass}\"><i class=\"ti {card.Icon} avatar-title fs-xxl\"></i></div>\r\n")
                    .Append("<div class=\"flex-grow-1\">")
                    .Append($"<h6 class=\"mb-2 text-muted text-uppercase fs-xs\">{card.Title}</h6>\r\n")
                    .Append($"<h4 class=\"mb-0 fw-bold\">{card.Value}</h4>")
                    .Append("</div></div>\r\n")
                    .Append($"<div id=\"{card.ChartId}\" class=\"mt-3\"></div>")
                    .Append("</div></div></div>\r\n");
            }
            markup.Append("</div>\r\n");
            return markup.ToString();
        }

        /// <summary>
        /// Starts from TableHeadMarkup and appends one tr per ApiClients entry with nine cells in
        /// the same order as the nine header cells. It then appends TableFootMarkup to close the
        /// body, table and wrapper.
        /// </summary>
        private static string BuildTableMarkup()
        {
            var markup = new StringBuilder(TableHeadMarkup);
            foreach (var client in ApiClients)
            {
                markup.Append("<tr>")
                    .Append("<td><input class=\"form-check-input form-check-input-light fs-14 mt-0\" type=\"checkbox\" value=\"option\"></td>\r\n")
                    .Append($"<td class=\"fw-medium\">{client.App}</td>\r\n")
                    .Append("<td><div class=\"d-flex justify-content-start align-items-center gap-2\">")
                    .Append($"<div class=\"avatar avatar-xs\"><img src=\"/base/inspinia-blazor/images/users/user-{client.Avatar}.jpg\" alt=\"avatar-{client.Avatar}\" class=\"img-fluid rounded-circle\"></div>\r\n")
                    .Append($"<div><h5 data-sort=\"name\" class=\"text-nowrap fs-sm mb-0 lh-base\">{client.Owner}</h5></div>")
                    .Append("</div></td>\r\n")
                    .Append("<td><div class=\"input-group\">")
                    .Append($"<input type=\"text\" class=\"form-control form-control-sm\" id=\"{client.KeyId}\" readonly value=\"{client.Key}\">\r\n")
                    .Append($"<button class=\"btn btn-sm btn-icon btn-light\" type=\"button\" data-clipboard-target=\"#{client.KeyId}\"><i class=\"ti ti-copy fs-lg\"></i></button>")
                    .Append("</div></td>\r\n")
                    .Append($"<td><span class=\"badge {client.BadgeClass} badge-label\">{client.Status}</span></td>\r\n")
                    .Append($"<td>{client.Created}</td>\r\n")
                    .Append($"<td>{client.Expires}</td>\r\n")
                    .Append($"<td><span class=\"badge p-1 text-bg-light fs-sm\"><img src=\"/base/inspinia-blazor/images/flags/{client.Flag}.svg\" alt class=\"rounded-circle me-1\" height=\"12\"> {client.Region}</span></td>\r\n")
                    .Append($"<td>{RowActionsMarkup}</td>")
                    .Append("</tr>\r\n");
            }
            markup.Append(TableFootMarkup);
            return markup.ToString();
        }

        /// <summary>
        /// Used by the attribute on ApiKeys. Mode returns the built-in interactive server render
        /// mode.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
