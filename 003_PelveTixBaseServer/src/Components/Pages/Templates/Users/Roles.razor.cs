/*
 * Renders a roles-management page: a breadcrumb, a header, four role summary cards, and a user
 * table with search, role and status filters, a rows-per-page select and a pagination footer. Most
 * of the HTML is built once into static strings by RoleCard and UserRow during static field
 * initialization, then inserted as raw markup on every render. Only the filter and page-size
 * selects are built through RenderTreeBuilder calls. No C# here reads the data-table-* attributes
 * in that markup. After the first render, OnAfterRenderAsync imports a script module and then
 * calls three global JavaScript functions in a fixed order.
 */
using System.Text;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;
using PelveTix.Base.Server.Components.Pages.Templates.Miscellaneous;

namespace PelveTix.Base.Server.Components.Pages.Templates.Users
{
    /// <summary>
    /// Interactive server rendering is what makes OnAfterRenderAsync run and gives the component a
    /// live JS runtime; under static rendering the script setup below would never execute.
    /// </summary>
    [RenderModeInteractiveServer]
    [Route("/blazor/templates/roles")]

    public class Roles : ComponentBase
    {
        /// <summary>
        /// Each name becomes both the value and the text of an option under the roles filter. The
        /// same strings appear as role cells in TableMarkup and as card titles, so renaming one in
        /// only one place leaves the options and the rows spelled differently.
        /// </summary>
        private static readonly string[] RoleNames = { "Security Officer", "Project Manager", "Developer", "Support Lead" };
        /// <summary>
        /// These strings also line up with UserRow's badge switch, where "Active" and "Suspended"
        /// get their own colors and every other status, such as "Inactive", falls to the warning
        /// color.
        /// </summary>
        private static readonly string[] StatusNames = { "Active", "Inactive", "Suspended" };
        /// <summary>
        /// Kept as strings because AddOption takes the same text for value and label.
        /// </summary>
        private static readonly string[] RowsPerPageOptions = { "5", "10", "15", "20" };

        /// <summary>
        /// Raw string literal, so the quotes need no escaping, and indentation up to the closing
        /// quotes' column is stripped from every line.
        /// </summary>
        private const string HeaderMarkup = """
            <div class="d-flex align-items-sm-center flex-sm-row flex-column mb-3">
                <div class="flex-grow-1">
                    <h4 class="fs-xl mb-1">Manage Roles</h4>
                    <p class="text-muted mb-0">Manage roles for smoother operations and secure access.</p>
                </div>
                <div class="text-end">
                    <a href="javascript: void(0);" class="btn btn-success"><i class="ti ti-plus me-1"></i> Add New Role</a>
                </div>
            </div>
            """;

        /// <summary>
        /// The delete button starts hidden through d-none, and the search input carries no Blazor
        /// binding; both are marked only with data-table-* attributes.
        /// </summary>
        private const string SearchMarkup = """
            <div class="d-flex gap-2">
                <div class="app-search">
                    <input data-table-search type="search" class="form-control" placeholder="Search users...">
                    <i data-lucide="search" class="app-search-icon text-muted"></i>
                </div>
                <button data-table-delete-selected class="btn btn-danger d-none">Delete</button>
            </div>
            """;

        /// <summary>
        /// The pagination-info hook is keyed "roles", while the pagination container carries no
        /// value.
        /// </summary>
        private const string FooterMarkup = """
            <div class="card-footer border-0">
                <div class="d-flex justify-content-between align-items-center">
                    <div data-table-pagination-info="roles"></div>
                    <div data-table-pagination></div>
                </div>
            </div>
            """;

        /// <summary>
        /// Built once per type when the static fields initialize, so every render reuses the same
        /// string. Each card's user total is its avatar count plus the extra count. For example,
        /// Developer has 4 avatars plus 2, so it shows 6 users and a "+2" badge, while Project
        /// Manager has 5 avatars plus 0, so it shows 5 users and no badge.
        /// </summary>
        private static readonly string RoleCardsMarkup =
            "<div class=\"row\">" +
            RoleCard("primary", "ti-shield-lock", "Security Officer", "Handles platform safety and protocol reviews.",
                new[] { "Daily Risk Assessment", "Manage Security Logs", "Control Access Rights", "Emergency Protocols" },
                new[] { 7, 8, 9, 10 }, 0, "Updated 1 hour ago") +
            RoleCard("success", "ti-briefcase", "Project Manager", "Coordinates planning and team delivery timelines.",
                new[] { "Timeline Tracking", "Task Assignments", "Budget Control", "Stakeholder Reporting" },
                new[] { 2, 5, 6, 1, 8 }, 0, "Updated 2 hours ago") +
            RoleCard("primary", "ti-code", "Developer", "Builds and maintains the platform core features.",
                new[] { "Codebase Maintenance", "API Integration", "Unit Testing", "Feature Deployment" },
                new[] { 3, 4, 9, 10 }, 2, "Updated 3 hours ago") +
            RoleCard("primary", "ti-headset", "Support Lead", "Oversees customer support and service quality.",
                new[] { "Respond to Tickets", "Live Chat Supervision", "FAQ Updates", "Support Metrics Review" },
                new[] { 1, 5, 7 }, 0, "Updated 30 min ago") +
            "</div>";

        /// <summary>
        /// Three pieces are joined with +: a raw literal that opens the table and header row, one
        /// UserRow string per user, and a raw literal that closes the body and table. The header
        /// has seven columns, and each row from UserRow fills the same seven cells in the same
        /// order.
        /// </summary>
        private static readonly string TableMarkup =
            """
            <div class="table-responsive">
                <table class="table table-custom table-centered table-select table-hover w-100 mb-0">
                    <thead class="bg-light align-middle bg-opacity-25 thead-sm">
                        <tr class="text-uppercase fs-xxs">
                            <th class="ps-3" style="width: 1%;"><input data-table-select-all class="form-check-input form-check-input-light fs-14 mt-0" type="checkbox" id="select-all-files" value="option"></th>
                            <th data-table-sort>ID</th>
                            <th data-table-sort="user">User</th>
                            <th data-table-sort data-column="roles">Role</th>
                            <th data-table-sort>Last Updated</th>
                            <th data-table-sort data-column="status">Status</th>
                            <th class="text-center">Actions</th>
                        </tr>
                    </thead>
                    <tbody>
            """ +
            UserRow("#USR00123", 5, "Owen Harper", "owen@northfield.example", "Project Manager", "18 Apr, 2025", "9:45 AM", "Inactive") +
            UserRow("#USR00145", 3, "Nora Banks", "nora@bluepine.example", "Developer", "21 Apr, 2025", "3:15 PM", "Active") +
            UserRow("#USR00162", 1, "Iris Walsh", "iris@stonegate.example", "Support Lead", "19 Apr, 2025", "10:00 AM", "Suspended") +
            UserRow("#USR00178", 2, "Felix Grant", "felix@redmaple.example", "Developer", "22 Apr, 2025", "8:15 AM", "Active") +
            UserRow("#USR00189", 4, "Clara Dunn", "clara@oakridge.example", "Security Officer", "20 Apr, 2025", "2:45 PM", "Active") +
            UserRow("#USR00203", 6, "Hugo Ellis", "hugo@silverbay.example", "Support Lead", "15 Apr, 2025", "11:20 AM", "Inactive") +
            UserRow("#USR00215", 8, "Mila Porter", "mila@greenfork.example", "Developer", "23 Apr, 2025", "4:25 PM", "Active") +
            UserRow("#USR00228", 9, "Theo Blake", "theo@lakeside.example", "Security Officer", "17 Apr, 2025", "6:10 PM", "Suspended") +
            UserRow("#USR00239", 10, "Ruby Shaw", "ruby@hillcrest.example", "Project Manager", "11 Apr, 2025", "1:30 PM", "Inactive") +
            """
                    </tbody>
                </table>
            </div>
            """;

        /// <summary>
        /// Stays null until the first render completes the import.
        /// </summary>
        private IJSObjectReference? _module;

        /// <summary>
        /// Filled by dependency injection before rendering. The default! only silences the nullable
        /// warning.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// Sequence numbers are fixed literals so the diffing stays stable between renders.
        /// Elements open at sequences 0, 5, 7, 11, 13, 15, 19, 22, 27 and 28. Those at 28, 27, 22
        /// and 19 close inside the card header, and the six final CloseElement calls close 15, 13,
        /// 11, 7, 5 and 0 in that order. Adding or removing an open without its matching close
        /// breaks the tree.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Roles");
            builder.AddComponentParameter(4, "SubTitle", "Users");
            builder.CloseComponent();

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "row justify-content-center");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "col-xxl-10");
            builder.AddMarkupContent(9, HeaderMarkup);
            builder.AddMarkupContent(10, RoleCardsMarkup);

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "row");
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "col-12");
            builder.OpenElement(15, "div");
            // The two-argument AddAttribute overload emits the attribute with no value, so only
            // its presence marks this card as the table container.
            builder.AddAttribute(16, "data-table");
            builder.AddAttribute(17, "data-table-rows-per-page", "8");
            builder.AddAttribute(18, "class", "card");

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "card-header border-light justify-content-between");
            builder.AddMarkupContent(21, SearchMarkup);
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "d-flex align-items-center gap-2");
            builder.AddMarkupContent(24, "<span class=\"me-2 fw-semibold\">Filter By:</span>");
            AddFilterSelect(builder, 25, "roles", "Role", RoleNames, "shield");
            AddFilterSelect(builder, 26, "status", "Status", StatusNames, "user-check");
            builder.OpenElement(27, "div");
            builder.OpenElement(28, "select");
            builder.AddAttribute(29, "data-table-set-rows-per-page");
            builder.AddAttribute(30, "class", "form-select form-control my-1 my-md-0");
            // Every option is added at sequence 31. AddOption wraps each one in its own region, so
            // repeating the number inside the loop does not confuse the diff.
            foreach (var rows in RowsPerPageOptions)
            {
                AddOption(builder, 31, rows, rows);
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(32, "<button type=\"submit\" class=\"btn btn-secondary\">Add User</button>");
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(33, TableMarkup);
            builder.AddMarkupContent(34, FooterMarkup);

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// The work runs only on the first render, so a re-render does not import the module again
        /// or repeat the setup. The awaits are sequential, so if the import or any call throws, the
        /// calls after it never run. The three functions are looked up by name on the global window
        /// object, not on the imported module.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>(
                   "import", "/base/inspinia-blazor/js/templates/custom-table.js");

                await JsRuntime.InvokeVoidAsync("loadCustomTable");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// The region gives the helper its own sequence space, so its fixed numbers 0 to 7 do not
        /// clash with the caller's numbers. The two calls at 25 and 26 can therefore share the same
        /// inner layout. The first option has value "All" and shows the caption; each entry in
        /// options follows with matching value and text. For example, the roles filter gets five
        /// options: Role, then the four role names.
        /// </summary>
        private static void AddFilterSelect(RenderTreeBuilder builder, int sequence, string filter, string caption, string[] options, string icon)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "app-search");
            builder.OpenElement(2, "select");
            builder.AddAttribute(3, "data-table-filter", filter);
            builder.AddAttribute(4, "class", "form-select form-control my-1 my-md-0");
            AddOption(builder, 5, "All", caption);
            foreach (var option in options)
            {
                AddOption(builder, 6, option, option);
            }
            builder.CloseElement();
            builder.AddMarkupContent(7, $"<i data-lucide=\"{icon}\" class=\"app-search-icon text-muted\"></i>");
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// A region per option lets callers repeat one sequence number across a loop. AddContent
        /// adds the label as a text node, so the renderer encodes it, while value and text can
        /// differ, as in the leading "All" option.
        /// </summary>
        private static void AddOption(RenderTreeBuilder builder, int sequence, string value, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "option");
            builder.AddAttribute(1, "value", value);
            builder.AddContent(2, text);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// The arguments are spliced into HTML verbatim through interpolation. The color is used
        /// three times, for the icon background, the icon text and the Details button outline.
        /// </summary>
        private static string RoleCard(string color, string icon, string title, string description, string[] features, int[] avatars, int moreUsers, string updated)
        {
            var markup = new StringBuilder();
            markup.Append($"""
                <div class="col-md-6 col-lg-3">
                    <div class="card">
                        <div class="card-body d-flex flex-column justify-content-between">
                            <div class="d-flex align-items-center mb-4">
                                <div class="flex-shrink-0">
                                    <div class="avatar-xl rounded-circle bg-{color}-subtle d-flex align-items-center justify-content-center"><i class="ti {icon} fs-24 text-{color}"></i></div>
                                </div>
                                <div class="ms-3">
                                    <h5 class="mb-2">{title}</h5>
                                    <p class="text-muted mb-0 fs-base">{description}</p>
                                </div>
                                <div class="ms-auto">
                                    <div class="dropdown">
                                        <a href="#" class="text-muted fs-xl" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical"></i></a>
                                        <ul class="dropdown-menu dropdown-menu-end">
                                            <li><a class="dropdown-item" href="#"><i class="ti ti-eye me-2"></i>View</a></li>
                                            <li><a class="dropdown-item" href="#"><i class="ti ti-edit me-2"></i>Edit</a></li>
                                            <li><a class="dropdown-item text-danger" href="#"><i class="ti ti-trash me-2"></i>Remove</a></li>
                                        </ul>
                                    </div>
                                </div>
                            </div>
                            <ul class="list-unstyled mb-3">
                """);

            // Every feature except the last gets " mb-2", so the list has no trailing bottom
            // margin. With four features, indices 0 to 2 get the margin and index 3 gets none. An
            // empty array leaves the list empty.
            for (var i = 0; i < features.Length; i++)
            {
                var spacing = i < features.Length - 1 ? " mb-2" : string.Empty;
                markup.Append($"<li class=\"d-flex align-items-center{spacing}\"><span class=\"ti ti-check fs-lg text-success me-2\"></span> {features[i]}</li>");
            }

            // The total counts shown avatars plus the hidden extras. A negative moreUsers would
            // add no badge below but would still lower this number.
            markup.Append($"""
                            </ul>
                            <p class="mb-2 text-muted">Total {avatars.Length + moreUsers} users</p>
                            <div class="avatar-group avatar-group-sm mb-3">
                """);

            // Each integer picks an image file by number, user-{n}.jpg, so the values must match
            // existing images under that folder.
            foreach (var avatar in avatars)
            {
                markup.Append($"<div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-{avatar}.jpg\" alt class=\"rounded-circle avatar-sm\"></div>");
            }

            // Only a positive count adds the "+N" badge. Zero, as on three of the four cards, adds
            // nothing.
            if (moreUsers > 0)
            {
                markup.Append($"<div class=\"avatar avatar-sm\" data-bs-toggle=\"tooltip\" data-bs-placement=\"top\" title=\"{moreUsers} More\"><span class=\"avatar-title text-bg-primary rounded-circle fw-bold\">+{moreUsers}</span></div>");
            }

            // Closes the avatar group, then the card body, the card and the column div that the
            // first append opened.
            markup.Append($"""
                            </div>
                            <div class="d-flex justify-content-between align-items-center">
                                <span class="text-muted fs-xs"><i class="ti ti-clock me-1"></i>{updated}</span>
                                <a href="#" class="btn btn-sm btn-outline-{color} rounded-pill">Details</a>
                            </div>
                        </div>
                    </div>
                </div>
                """);

            // The returned string is concatenated straight into RoleCardsMarkup inside a single
            // row div.
            return markup.ToString();
        }

        /// <summary>
        /// The status text is matched exactly and case-sensitively. "Active" maps to success,
        /// "Suspended" to danger, and any other string to warning; for example, "Inactive" renders
        /// as a warning badge.
        /// </summary>
        private static string UserRow(string id, int avatar, string name, string email, string role, string date, string time, string status)
        {
            var badge = status switch
            {
                "Active" => "success",
                "Suspended" => "danger",
                _ => "warning"
            };

            // A single $ means each {…} is an interpolation hole, which works here because the
            // markup contains no literal braces. The name link's data-sort="user" pairs with the
            // header's data-table-sort="user", and the trash link carries the
            // data-table-delete-row hook.
            return $"""
                <tr>
                    <td class="ps-3"><input class="form-check-input form-check-input-light fs-14 file-item-check mt-0" type="checkbox"></td>
                    <td><h5 class="m-0"><a href="#" class="link-reset">{id}</a></h5></td>
                    <td>
                        <div class="d-flex align-items-center gap-2">
                            <div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-{avatar}.jpg" class="img-fluid rounded-circle" alt></div>
                            <div>
                                <h5 class="fs-base mb-0"><a data-sort="user" href="#" class="link-reset">{name}</a></h5>
                                <p class="text-muted fs-xs mb-0">{email}</p>
                            </div>
                        </div>
                    </td>
                    <td>{role}</td>
                    <td>{date} <small class="text-muted">{time}</small></td>
                    <td><span class="badge bg-{badge}-subtle text-{badge} badge-label">{status}</span></td>
                    <td>
                        <div class="d-flex justify-content-center gap-1">
                            <a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                            <a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                            <a href="#" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a>
                        </div>
                    </td>
                </tr>
                """;
        }
    }
}
