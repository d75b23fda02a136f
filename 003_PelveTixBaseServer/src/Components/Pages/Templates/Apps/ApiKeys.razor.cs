/*
 * Renders a static API key management page as a server-interactive Blazor component that mixes
 * builder-made elements with raw HTML strings. The stat cards and the key table are composed as
 * markup from static tuple arrays, while the three dropdowns are built element by element through
 * a shared helper. The markup carries data-table and data-clipboard attributes for client scripts
 * to read. After the first render the component imports two script modules and then calls four
 * global script functions in a fixed order. No component state changes after load, so every render
 * produces the same tree.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Apps
{
    /// <summary>
    /// Uses the nested attribute declared at the end of the class to make the page interactive on
    /// the server; without an interactive mode OnAfterRenderAsync would not run and the scripts
    /// would never load.
    /// </summary>
    [ApiKeys.InteractiveServerRenderMode]
    [Route("/blazor/apps/api-keys")]
    public class ApiKeys : ComponentBase
    {
        [Inject]
        private IJSRuntime? JsRuntime { get; set; }

        /// <summary>
        /// Hold the imported module references for the page's lifetime; the calls below go through
        /// JsRuntime by global name, not through these references.
        /// </summary>
        private IJSObjectReference? _module0;
        private IJSObjectReference? _module1;

        /// <summary>
        /// One entry per summary card; ChartId becomes the id of an empty div at the bottom of its
        /// card, so each value must be unique on the page.
        /// </summary>
        private static readonly (string Icon, string Title, string Value, string ChartId)[] StatCards =
        {
            ("ti-server-bolt", "Total API Calls", "1,254,300", "chart-api-calls"),
            ("ti-checks", "Successful Conversions", "1,192,450", "chart-successful-conversions"),
            ("ti-alert-triangle", "Failed Requests", "61,850", "chart-failed-requests"),
            ("ti-activity", "Active Endpoints", "143", "chart-active-endpoints")
        };

        /// <summary>
        /// Avatar selects users/user-{Avatar}.jpg, Color is spliced into the bg-{Color}-subtle and
        /// text-{Color} badge classes, and Flag picks flags/{Flag}.svg. KeyId is both the key
        /// input's id and the copy button's #KeyId target, so it must be unique across rows for
        /// each button to point at its own key.
        /// </summary>
        private static readonly (string App, int Avatar, string FirstName, string LastName, string KeyId, string Key, string Color, string Status, string Created, string Expires, string Flag, string Region)[] KeyRows =
        {
            ("APINexus", 2, "Mark", "Reynolds", "keyOne", "e4A7Fc98z120XYz776abc90MNZ", "warning", "Pending", "Jan 10, 2025", "Nov 15, 2025", "de", "DE"),
            ("DataPulse", 4, "Sophia", "Turner", "keyTwo", "9BcD456Xy78LmN0zPQR12sA3Z", "danger", "Revoked", "Mar 5, 2025", "Aug 20, 2025", "gb", "UK"),
            ("AuthKit", 5, "Liam", "Watson", "keyThree", "ZZ99xC8K23Fm10TyPLqZa17d", "success", "Active", "Apr 22, 2025", "Dec 31, 2025", "in", "IN"),
            ("APIxEdge", 2, "Ava", "Turner", "keyFour", "XY91kLpB42Ga98WxRTzEe55n", "warning", "Pending", "Apr 10, 2025", "Oct 10, 2025", "us", "US"),
            ("DataLinker", 7, "Noah", "Reed", "keyFive", "BB22zWqT65Op90VxMLaRt18c", "danger", "Suspended", "Mar 15, 2025", "Sep 15, 2025", "de", "DE"),
            ("WebhookMate", 3, "Sophia", "Lee", "keySix", "RM19yUlP75Kl44YvNJdHg09s", "success", "Active", "Jan 01, 2025", "Dec 31, 2025", "gb", "UK"),
            ("DevPortal", 4, "Mason", "Clark", "keySeven", "AA47qBcJ61Tr77WpKKzTy39k", "info", "Trial", "Feb 01, 2025", "May 01, 2025", "au", "AU"),
            ("NotifyX", 6, "Ella", "James", "keyEight", "ZP83mXcD28Uv11MtYYoXx03b", "success", "Active", "Apr 01, 2025", "Jan 01, 2026", "ca", "CA"),
            ("TokenVault", 8, "Lucas", "Hill", "keyNine", "LK35yTrF82Lo99UiSSpPr47x", "secondary", "Expired", "Jul 15, 2024", "Jan 15, 2025", "fr", "FR"),
            ("StreamAPI", 9, "Mia", "Bennett", "keyTen", "DW64aUvQ11Gh32PpDDjWw72t", "success", "Active", "Mar 05, 2025", "Dec 05, 2025", "in", "IN")
        };

        /// <summary>
        /// Value becomes the option value and Text its label; the browser selects the first entry
        /// by default, so its label doubles as the field's caption. The other values equal the
        /// Status strings used in KeyRows.
        /// </summary>
        private static readonly (string Value, string Text)[] StatusOptions =
        {
            ("All", "Status"), ("Active", "Active"), ("Pending", "Pending"), ("Revoked", "Revoked"), ("Suspended", "Suspended"), ("Expired", "Expired")
        };

        /// <summary>
        /// Values are the short Region codes used in KeyRows, while Text is the label the user
        /// reads.
        /// </summary>
        private static readonly (string Value, string Text)[] RegionOptions =
        {
            ("All", "Region"), ("US", "USA"), ("UK", "UK"), ("IN", "India"), ("DE", "Germany"), ("AU", "Australia")
        };

        /// <summary>
        /// Values are row counts as strings, rendered into a select marked with
        /// data-table-set-rows-per-page rather than a filter.
        /// </summary>
        private static readonly (string Value, string Text)[] RowsPerPageOptions =
        {
            ("5", "5"), ("10", "10"), ("15", "15"), ("20", "20")
        };

        /// <summary>
        /// Sequence numbers 0 to 39 are fixed literals rising through the method, which lets
        /// Blazor's diff line up frames between renders; any added frame needs a literal that is
        /// unique within this method.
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
            builder.AddComponentParameter(9, "SubTitle", "Apps");
            builder.AddComponentParameter(10, "Title", "API Keys");
            builder.CloseComponent();

            // Inserted verbatim as raw HTML, so the tuple text becomes markup without encoding.
            builder.AddMarkupContent(11, BuildStatCardsMarkup());

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "row");
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "col-12");
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "card");
            // The name-only overload adds a boolean true attribute, which renders as a bare
            // data-table attribute.
            builder.AddAttribute(18, "data-table");
            builder.AddAttribute(19, "data-table-rows-per-page", "8");

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "card-header border-light justify-content-between");
            // Search box, a bulk delete button hidden with d-none, and an add button, written as
            // one markup block since none of them binds to C# state.
            builder.AddMarkupContent(22,
                "<div class=\"d-flex gap-2\"><div class=\"app-search\"><input class=\"form-control\" data-table-search placeholder=\"Search API clients...\" type=\"text\">\n" +
                "<i class=\"ti ti-search app-search-icon text-muted\"></i></div>\n" +
                "<button class=\"btn btn-danger d-none\" data-table-delete-selected>Delete</button>\n" +
                "<button class=\"btn btn-secondary rounded-circle btn-icon\" type=\"button\"><i class=\"ti ti-plus fs-lg\"></i></button></div>\n");

            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "d-flex align-items-center gap-2");
            builder.AddMarkupContent(25, "<span class=\"me-2 fw-semibold\">Filter By:</span>\n");

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "app-search");
            // Each AddSelect call sits in its own region because the helper reuses sequence
            // numbers 0 to 6; a region gives it a private numbering, so the three selects don't
            // clash in the diff.
            builder.OpenRegion(28);
            AddSelect(builder, "status", StatusOptions);
            builder.CloseRegion();
            builder.AddMarkupContent(29, "\n<i class=\"ti ti-circle-check app-search-icon text-muted\"></i>");
            builder.CloseElement();

            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "app-search");
            builder.OpenRegion(32);
            AddSelect(builder, "region", RegionOptions);
            builder.CloseRegion();
            builder.AddMarkupContent(33, "\n<i class=\"ti ti-world app-search-icon text-muted\"></i>");
            builder.CloseElement();

            builder.OpenElement(34, "div");
            builder.OpenRegion(35);
            // A null filter makes the helper emit the rows-per-page marker instead of
            // data-table-filter.
            AddSelect(builder, null, RowsPerPageOptions);
            builder.CloseRegion();
            builder.CloseElement();

            // Closes the filter group and then the card header.
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(36, BuildTableMarkup());
            builder.AddMarkupContent(37,
                "<div class=\"card-footer border-0\"><div class=\"d-flex justify-content-between align-items-center\"><div data-table-pagination-info=\"apis\"></div>\n" +
                "<div data-table-pagination></div></div></div>");

            // Closes, innermost first, the card, the col-12 column, the row and the
            // container-fluid div.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<Footer>(38);
            builder.CloseComponent();
            // Closes content-page and then the wrapper, so the Customizer below renders after the
            // wrapper, not inside it.
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<Customizer>(39);
            builder.CloseComponent();
        }

        /// <summary>
        /// Emits a select with one option per tuple. A filter name such as "status" yields
        /// data-table-filter="status", matching the data-column of the table header with the same
        /// name, while null yields data-table-set-rows-per-page.
        /// </summary>
        private static void AddSelect(RenderTreeBuilder builder, string? filter, (string Value, string Text)[] options)
        {
            builder.OpenElement(0, "select");
            builder.AddAttribute(1, "class", "form-select form-control my-1 my-md-0");
            // The branches use different sequence numbers (2 and 3) so the diff never treats one
            // attribute as the other.
            if (filter != null)
            {
                builder.AddAttribute(2, "data-table-filter", filter);
            }
            else
            {
                builder.AddAttribute(3, "data-table-set-rows-per-page");
            }

            // Sequence numbers repeat on each pass, as Blazor allows inside a loop; StatusOptions
            // thus yields six option elements, all opened at sequence 4.
            foreach (var option in options)
            {
                builder.OpenElement(4, "option");
                builder.AddAttribute(5, "value", option.Value);
                builder.AddContent(6, option.Text);
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Builds one card string per StatCards entry and wraps them in a single row g-3 div; with
        /// an empty array the result is just the empty row.
        /// </summary>
        private static string BuildStatCardsMarkup()
        {
            var cards = StatCards.Select(card =>
                "<div class=\"col-md-6 col-lg-3\"><div class=\"card\"><div class=\"card-body\"><div class=\"d-flex align-items-center gap-3\">" +
                $"<div class=\"avatar-xl text-bg-light rounded-circle\"><span class=\"avatar-title\"><i class=\"ti {card.Icon} fs-xxl\"></i></span></div>\n" +
                $"<div class=\"flex-grow-1\"><h6 class=\"mb-2 text-muted text-uppercase fs-xs\">{card.Title}</h6>\n" +
                $"<h4 class=\"mb-0 fw-bold\">{card.Value}</h4></div></div>\n" +
                $"<div class=\"mt-3\" id=\"{card.ChartId}\"></div></div></div></div>");

            return "<div class=\"row g-3\">" + string.Join("\n", cards) + "</div>\n";
        }

        private static string BuildTableMarkup()
        {
            // Shared cell appended to every row: the view and edit links use javascript:void(0),
            // so a click does nothing by itself, while the trash link carries
            // data-table-delete-row for the table script.
            const string actions =
                "<td><div class=\"d-flex align-items-center justify-content-center gap-1\">" +
                "<a class=\"btn btn-light btn-icon btn-sm rounded-circle\" href=\"javascript:void(0);\"><i class=\"ti ti-eye fs-lg\"></i></a>\n" +
                "<a class=\"btn btn-light btn-icon btn-sm rounded-circle\" href=\"javascript:void(0);\"><i class=\"ti ti-edit fs-lg\"></i></a>\n" +
                "<a class=\"btn btn-light btn-icon btn-sm rounded-circle\" data-table-delete-row href=\"#\"><i class=\"ti ti-trash fs-lg\"></i></a></div></td>";

            // Each row is one string; first and last name are split by a newline so the h5 shows
            // whitespace between them, and its data-sort="name" pairs with the Created By header's
            // data-table-sort="name".
            var rows = KeyRows.Select(row =>
                "<tr><td><input class=\"form-check-input form-check-input-light fs-14 mt-0\" type=\"checkbox\" value=\"option\"></td>\n" +
                $"<td class=\"fw-medium\">{row.App}</td>\n" +
                "<td><div class=\"d-flex justify-content-start align-items-center gap-2\"><div class=\"avatar avatar-xs\">" +
                $"<img alt=\"avatar-{row.Avatar}\" class=\"img-fluid rounded-circle\" src=\"/base/inspinia-blazor/images/users/user-{row.Avatar}.jpg\"></div>\n" +
                $"<div><h5 class=\"text-nowrap fs-sm mb-0 lh-base\" data-sort=\"name\">{row.FirstName}\n{row.LastName}</h5></div></div></td>\n" +
                $"<td><div class=\"input-group\"><input class=\"form-control form-control-sm\" id=\"{row.KeyId}\" readonly type=\"text\" value=\"{row.Key}\">\n" +
                $"<button class=\"btn btn-sm btn-icon btn-light\" data-clipboard-target=\"#{row.KeyId}\" type=\"button\"><i class=\"ti ti-copy fs-lg\"></i></button></div></td>\n" +
                $"<td><span class=\"badge bg-{row.Color}-subtle text-{row.Color} badge-label\">{row.Status}</span></td>\n" +
                $"<td>{row.Created}</td>\n" +
                $"<td>{row.Expires}</td>\n" +
                $"<td><span class=\"badge p-1 text-bg-light fs-sm\"><img alt class=\"rounded-circle me-1\" height=\"12\" src=\"/base/inspinia-blazor/images/flags/{row.Flag}.svg\">\n{row.Region}\n</span></td>\n" +
                actions + "</tr>");

            // Header cells with data-table-sort are the ones flagged for sorting, and the status
            // and region headers carry data-column names equal to the filter names passed to
            // AddSelect. An empty KeyRows gives an empty tbody.
            return
                "<div class=\"table-responsive\"><table class=\"table table-custom table-centered table-hover w-100 mb-0\">" +
                "<thead class=\"bg-light bg-opacity-25 thead-sm\"><tr class=\"text-uppercase fs-xxs\">" +
                "<th scope=\"col\" style=\"width: 1%\"><input class=\"form-check-input form-check-input-light fs-14 mt-0\" data-table-select-all type=\"checkbox\" value=\"option\"></th>\n" +
                "<th data-table-sort>Name</th>\n" +
                "<th data-table-sort=\"name\">Created By</th>\n" +
                "<th>API Key</th>\n" +
                "<th data-column=\"status\" data-table-sort>Status</th>\n" +
                "<th data-table-sort>Created</th>\n" +
                "<th data-table-sort>Expired</th>\n" +
                "<th data-column=\"region\" data-table-sort>Region</th>\n" +
                "<th class=\"text-center\">Actions</th></tr></thead>\n" +
                "<tbody>" + string.Join("\n", rows) + "</tbody></table></div>\n";
        }

        /// <summary>
        /// Runs the script setup once; the firstRender check prevents re-importing and
        /// re-initialising on later renders, and running after render means the table markup is
        /// already in the DOM.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Both imports are awaited, in this order, before any of the global functions is
                // called.
                _module0 = await JsRuntime!.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/custom-table.js");
                _module1 = await JsRuntime!.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/apps-api-keys.js");

                // These calls resolve by name on the page's global scope; if one fails,
                // InvokeVoidAsync throws a JSException and the remaining calls do not run.
                await JsRuntime!.InvokeVoidAsync("loadCustomTable");
                await JsRuntime!.InvokeVoidAsync("loadAppsApiKeys");
                await JsRuntime!.InvokeVoidAsync("loadConfig");
                await JsRuntime!.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Supplies RenderMode.InteractiveServer through the RenderModeAttribute base, so the class
        /// attribute can name a mode declared inside the component itself.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
