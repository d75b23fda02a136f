/*
 * Renders a permissions list page as a server-interactive Blazor component, building its render
 * tree by hand instead of from Razor markup. BuildRenderTree nests a page breadcrumb and a card
 * inside a fluid container. The card holds fixed HTML for a search box, a hidden delete button, a
 * table of ten sample permission rows and a pagination footer, plus a rows-per-page select built
 * through a small helper. The fixed blocks go out as raw markup frames, and no C# member reacts to
 * them; their data-table attributes are left for client script. After the first render,
 * OnAfterRenderAsync imports a script module and then calls three global functions in order.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Users;

/// <summary>
/// The route and the nested render-mode attribute together make this page reachable at a fixed path
/// and run it over a live server connection, which is what lets OnAfterRenderAsync use JS interop.
/// </summary>
[Route("/blazor/templates/permissions")]
[Permissions.InteractiveServerMode]
public class Permissions : ComponentBase
{
    /// <summary>
    /// Emitted as one raw markup frame, so Blazor does not diff the input or button individually.
    /// The delete button starts with the d-none class, so it is hidden until something outside this
    /// class removes that class.
    /// </summary>
    private const string SearchAndDeleteMarkup =
        "<div class=\"d-flex gap-2\"><div class=\"app-search\"><input data-table-search type=\"search\" class=\"form-control\" placeholder=\"Search permissions...\">\r\n                            <i data-lucide=\"search\" class=\"app-search-icon text-muted\"></i></div>\r\n                        <button data-table-delete-selected class=\"btn btn-danger d-none\">Delete</button></div>\r\n\r\n                    \r\n                    ";

    /// <summary>
    /// The whole table, with ten hard-coded rows, is one markup frame. Editing a row here changes
    /// only the static HTML; no C# data source feeds it. The data-table-sort and
    /// data-table-delete-row attributes are hooks with no handler in this class.
    /// </summary>
    private const string TableMarkup =
        "<div class=\"table-responsive\"><table class=\"table table-custom table-centered table-select table-hover w-100 mb-0\"><thead class=\"bg-light align-middle bg-opacity-25 thead-sm\"><tr class=\"text-uppercase fs-xxs\"><th data-table-sort>Name</th>\r\n                            <th>Assign To</th>\r\n                            <th data-table-sort>Created Date</th>\r\n                            <th data-table-sort>Users</th>\r\n                            <th class=\"text-center\">Actions</th></tr></thead>\r\n                        <tbody><tr><td>User Management</td>\r\n                            <td><span class=\"badge bg-primary-subtle text-primary badge-label fs-xxs fw-semibold\">Administrator</span></td>\r\n                            <td>24 Jun 2025, <span class=\"text-muted\">6:43 am</span></td>\r\n                            <td>12</td>\r\n                            <td class=\"text-center\"><a href=\"#\" class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-eye fs-lg\"></i></a>\r\n                                <a href=\"#\" data-table-delete-row class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-trash fs-lg\"></i></a></td></tr>\r\n                        <tr><td>Content Management</td>\r\n                            <td><span class=\"badge bg-primary-subtle text-primary badge-label fs-xxs fw-semibold\">Administrator</span>\r\n                                <span class=\"badge bg-danger-subtle text-danger badge-label fs-xxs fw-semibold\">Developer</span>\r\n                                <span class=\"badge bg-info-subtle text-info badge-label fs-xxs fw-semibold\">Analyst</span>\r\n                                <span class=\"badge bg-purple-subtle text-purple badge-label fs-xxs fw-semibold\">Support</span>\r\n                                <span class=\"badge bg-warning-subtle text-warning badge-label fs-xxs fw-semibold\">Trial</span></td>\r\n                            <td>21 Feb 2025, <span class=\"text-muted\">11:05 am</span></td>\r\n                            <td>5</td>\r\n                            <td class=\"text-center\"><a href=\"#\" class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-eye fs-lg\"></i></a>\r\n                                <a href=\"#\" data-table-delete-row class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-trash fs-lg\"></i></a></td></tr>\r\n                        <tr><td>Financial Management</td>\r\n                            <td><span class=\"badge bg-primary-subtle text-primary badge-label fs-xxs fw-semibold\">Administrator</span>\r\n                                <span class=\"badge bg-info-subtle text-info badge-label fs-xxs fw-semibold\">Analyst</span></td>\r\n                            <td>24 Jun 2025, <span class=\"text-muted\">5:30 pm</span></td>\r\n                            <td>8</td>\r\n                            <td class=\"text-center\"><a href=\"#\" class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-eye fs-lg\"></i></a>\r\n                                <a href=\"#\" data-table-delete-row class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-trash fs-lg\"></i></a></td></tr>\r\n                        <tr><td>Reporting</td>\r\n                            <td><span class=\"badge bg-primary-subtle text-primary badge-label fs-xxs fw-semibold\">Administrator</span>\r\n                                <span class=\"badge bg-info-subtle text-info badge-label fs-xxs fw-semibold\">Analyst</span></td>\r\n                            <td>21 Feb 2025, <span class=\"text-muted\">5:20 pm</span></td>\r\n                            <td>6</td>\r\n                            <td class=\"text-center\"><a href=\"#\" class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-eye fs-lg\"></i></a>\r\n                                <a href=\"#\" data-table-delete-row class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-trash fs-lg\"></i></a></td></tr>\r\n                        <tr><td>Payroll</td>\r\n                            <td><span class=\"badge bg-primary-subtle text-primary badge-label fs-xxs fw-semibold\">Administrator</span>\r\n                                <span class=\"badge bg-info-subtle text-info badge-label fs-xxs fw-semibold\">Analyst</span></td>\r\n                            <td>20 Jun 2025, <span class=\"text-muted\">6:05 pm</span></td>\r\n                            <td>4</td>\r\n                            <td class=\"text-center\"><a href=\"#\" class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-eye fs-lg\"></i></a>\r\n                                <a href=\"#\" data-table-delete-row class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-trash fs-lg\"></i></a></td></tr>\r\n                        <tr><td>Disputes Management</td>\r\n                            <td><span class=\"badge bg-primary-subtle text-primary badge-label fs-xxs fw-semibold\">Administrator</span>\r\n                                <span class=\"badge bg-danger-subtle text-danger badge-label fs-xxs fw-semibold\">Developer</span>\r\n                                <span class=\"badge bg-purple-subtle text-purple badge-label fs-xxs fw-semibold\">Support</span></td>\r\n                            <td>24 Jun 2025, <span class=\"text-muted\">5:20 pm</span></td>\r\n                            <td>7</td>\r\n                            <td class=\"text-center\"><a href=\"#\" class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-eye fs-lg\"></i></a>\r\n                                <a href=\"#\" data-table-delete-row class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-trash fs-lg\"></i></a></td></tr>\r\n                        <tr><td>Audit Logs</td>\r\n                            <td><span class=\"badge bg-primary-subtle text-primary badge-label fs-xxs fw-semibold\">Administrator</span></td>\r\n                            <td>23 Jun 2025, <span class=\"text-muted\">4:00 pm</span></td>\r\n                            <td>9</td>\r\n                            <td class=\"text-center\"><a href=\"#\" class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-eye fs-lg\"></i></a>\r\n                                <a href=\"#\" data-table-delete-row class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-trash fs-lg\"></i></a></td></tr>\r\n                        <tr><td>API Access</td>\r\n                            <td><span class=\"badge bg-primary-subtle text-primary badge-label fs-xxs fw-semibold\">Administrator</span>\r\n                                <span class=\"badge bg-warning-subtle text-warning badge-label fs-xxs fw-semibold\">Trial</span>\r\n                                <span class=\"badge bg-info-subtle text-info badge-label fs-xxs fw-semibold\">DevOps</span></td>\r\n                            <td>22 Jun 2025, <span class=\"text-muted\">2:35 pm</span></td>\r\n                            <td>3</td>\r\n                            <td class=\"text-center\"><a href=\"#\" class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-eye fs-lg\"></i></a>\r\n                                <a href=\"#\" data-table-delete-row class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-trash fs-lg\"></i></a></td></tr>\r\n                        <tr><td>Notification Center</td>\r\n                            <td><span class=\"badge bg-primary-subtle text-primary badge-label fs-xxs fw-semibold\">Administrator</span>\r\n                                <span class=\"badge bg-info-subtle text-info badge-label fs-xxs fw-semibold\">Support</span></td>\r\n                            <td>22 Jun 2025, <span class=\"text-muted\">8:45 am</span></td>\r\n                            <td>2</td>\r\n                            <td class=\"text-center\"><a href=\"#\" class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-eye fs-lg\"></i></a>\r\n                                <a href=\"#\" data-table-delete-row class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-trash fs-lg\"></i></a></td></tr>\r\n                        <tr><td>Access Logs</td>\r\n                            <td><span class=\"badge bg-primary-subtle text-primary badge-label fs-xxs fw-semibold\">Administrator</span>\r\n                                <span class=\"badge bg-purple-subtle text-purple badge-label fs-xxs fw-semibold\">Support</span></td>\r\n                            <td>19 Jun 2025, <span class=\"text-muted\">6:10 pm</span></td>\r\n                            <td>5</td>\r\n                            <td class=\"text-center\"><a href=\"#\" class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-eye fs-lg\"></i></a>\r\n                                <a href=\"#\" data-table-delete-row class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-trash fs-lg\"></i></a></td></tr></tbody></table></div>\r\n                ";

    /// <summary>
    /// The two empty divs are placeholders carrying data-table-pagination attributes; this class
    /// never fills them itself.
    /// </summary>
    private const string FooterMarkup =
        "<div class=\"card-footer border-0\"><div class=\"d-flex justify-content-between align-items-center\"><div data-table-pagination-info=\"permissions\"></div>\r\n                        <div data-table-pagination></div></div></div>";

    /// <summary>
    /// Whitespace text emitted between option elements so the rendered HTML keeps the same spacing
    /// as hand-written markup.
    /// </summary>
    private const string OptionSeparator = "\r\n                            ";

    /// <summary>
    /// Assigned once, on first render, with the reference returned by the import call; no member of
    /// this class calls into it afterwards.
    /// </summary>
    private IJSObjectReference? _module;
    /// <summary>
    /// Filled in by the component's dependency injection after construction, so it is available by
    /// the time any lifecycle method runs.
    /// </summary>
    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    /// <summary>
    /// Sequence numbers run as fixed literals from 0 to 38 and must stay in increasing order,
    /// because Blazor matches frames between renders by these numbers. The number of CloseElement
    /// calls must equal the number of OpenElement calls.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");

        // The breadcrumb is a child component, so its Title and SubTitle go in as component
        // parameters, not HTML attributes.
        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Permissions");
        builder.AddComponentParameter(4, "SubTitle", "Users");
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n\r\n    ");

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "row justify-content-center");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "col-xxl-10");

        builder.OpenElement(10, "div");
        // The value-less data-table attribute and the initial rows-per-page value of 8 are read by
        // nothing in C#; they only appear in the output HTML.
        builder.AddAttribute(11, "data-table");
        builder.AddAttribute(12, "data-table-rows-per-page", "8");
        builder.AddAttribute(13, "class", "card");

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "card-header border-light justify-content-between");
        builder.AddMarkupContent(16, SearchAndDeleteMarkup);

        builder.OpenElement(17, "div");
        // The option helper uses three sequence numbers per call, so the bases step by four to
        // leave room for each separator. For example, base 21 uses 21 to 23, the separator takes
        // 24 and the next option starts at 25. The last option, at 33, uses 33 to 35.
        builder.OpenElement(18, "select");
        builder.AddAttribute(19, "data-table-set-rows-per-page");
        builder.AddAttribute(20, "class", "form-select form-control my-1 my-md-0");
        AddRowsPerPageOption(builder, 21, "5");
        builder.AddMarkupContent(24, OptionSeparator);
        AddRowsPerPageOption(builder, 25, "10");
        builder.AddMarkupContent(28, OptionSeparator);
        AddRowsPerPageOption(builder, 29, "15");
        builder.AddMarkupContent(32, OptionSeparator);
        AddRowsPerPageOption(builder, 33, "20");
        // In order, these close the select, its wrapping div from sequence 17, and the card header
        // from sequence 14. The table and footer that follow are therefore siblings of the header
        // inside the card.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Continues at 36, right after the last option's range of 33 to 35, so the numbering stays
        // strictly increasing.
        builder.AddMarkupContent(36, "\r\n\r\n\r\n                ");
        builder.AddMarkupContent(37, TableMarkup);
        builder.AddMarkupContent(38, FooterMarkup);

        // Closes, in order, the card, the col-xxl-10 column, the centered row and the outer
        // container-fluid div.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Writes an option whose value attribute and visible text are the same string. Callers must
    /// pass bases at least three apart, plus any separator slot, so two options never share a
    /// sequence number.
    /// </summary>
    private static void AddRowsPerPageOption(RenderTreeBuilder builder, int sequence, string value)
    {
        builder.OpenElement(sequence, "option");
        builder.AddAttribute(sequence + 1, "value", value);
        builder.AddContent(sequence + 2, value);
        builder.CloseElement();
    }

    /// <summary>
    /// Everything runs only when firstRender is true, so a re-render of this component does not
    /// repeat the import or the global calls. Interop is placed here and not in an earlier
    /// lifecycle step because script calls are not possible until the component has rendered in the
    /// browser.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // The import is awaited before the three calls below. Each call is also awaited, so
            // each one starts only after the previous one completes.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/custom-table.js");
            // These calls go through JsRuntime by global function name, not through the imported
            // module reference.
            await JsRuntime.InvokeVoidAsync("loadCustomTable");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
            
        }
    }

    /// <summary>
    /// Subclassing RenderModeAttribute lets the component carry its render mode as a class
    /// attribute. Nesting it and making it private limits its use to this component.
    /// </summary>
    private sealed class InteractiveServerModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
