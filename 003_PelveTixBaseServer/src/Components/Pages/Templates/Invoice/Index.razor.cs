/*
 * Renders a fixed invoice list page: a breadcrumb header, then a card with a search box, a status
 * filter, a page-size selector, a ten-row table of sample invoices and an empty pagination footer.
 * BuildRenderTree writes all of this through RenderTreeBuilder calls with hard-coded sequence
 * numbers, and no field or parameter feeds into it, so every render produces identical output.
 * After the first render reaches the browser, OnAfterRenderAsync imports a JavaScript module and
 * then calls three global JavaScript functions in order. The nested attribute class pins the page
 * to interactive server rendering, which is what lets that JavaScript interop run. Nothing in the
 * class reads the data-table-* attributes in the markup; they stay in the DOM for client-side
 * script.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Invoice;

/// <summary>
/// Makes the component a routable page at this literal path. The route has no parameters, so every
/// visit renders the same markup.
/// </summary>
[Microsoft.AspNetCore.Components.Route("/blazor/templates/invoices")]
[Index.InteractiveServerRenderMode]
public class Index : ComponentBase
{
    /// <summary>
    /// Filled by the service provider before the first render, so OnAfterRenderAsync can use it
    /// without a null check. It is never assigned inside this class.
    /// </summary>
    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    /// <summary>
    /// Assigned once, on the first render, to the module reference returned by the dynamic import.
    /// It stays null until that import completes, and the firstRender guard keeps later renders
    /// from reassigning it.
    /// </summary>
    private IJSObjectReference _module;
    
    /// <summary>
    /// Writes the whole page as a flat run of open, attribute, content and close calls. Every
    /// OpenElement or OpenComponent needs a matching Close call, in reverse order of opening, or
    /// the frame tree comes out malformed. The first argument of each call is a sequence number
    /// that the diffing step uses to match frames between renders. These numbers are literal
    /// constants that rise in source order, so a new call needs a number that keeps that order,
    /// which may mean renumbering the calls after it.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // <div class="container-fluid">
        __builder.OpenElement(0, "div"); // <div>
        // Attributes attach to the most recently opened element or component, and the builder only
        // accepts them before that element gets any child content. Moving an AddAttribute below a
        // child call throws at render time.
        __builder.AddAttribute(1, "class", "container-fluid"); // class="container-fluid"

        // <PageBreadcrumb Title="Invoice List" SubTitle="Invoices" />
        __builder.OpenComponent<PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(2);
        // The parameter name is a plain string, so the compiler does not check it. It has to match
        // a parameter on PageBreadcrumb exactly, because it is resolved only when parameters are
        // set during rendering.
        __builder.AddComponentParameter(3, "Title", (object)"Invoice List");
        __builder.AddComponentParameter(4, "SubTitle", (object)"Invoices");
        // Closes the breadcrumb component frame with no child content. Sequence numbers 2 to 4 all
        // belong to this one component.
        __builder.CloseComponent();

        // AddMarkupContent inserts its string as raw HTML without encoding. Here the string holds
        // only line breaks and spaces between the breadcrumb and the row.
        __builder.AddMarkupContent(5, @"

    ");

        // <div class="row">
        __builder.OpenElement(6, "div");
        // The row and col-12 wrappers hold the card in one full-width column. Both are closed near
        // the end of the method, after the card closes, in reverse order of opening.
        __builder.AddAttribute(7, "class", "row");

        // <div class="col-12">
        __builder.OpenElement(8, "div");
        __builder.AddAttribute(9, "class", "col-12");

        // <div data-table ... class="card">
        __builder.OpenElement(10, "div");
        // This overload takes no value, so the attribute renders present but empty. The card
        // element, along with everything inside it, carries the markers the client-side table
        // script is loaded for.
        __builder.AddAttribute(11, "data-table");
        // The starting page size is the string "8". This value is kept apart from the choices 5,
        // 10, 15 and 20 offered by the page-size select further down.
        __builder.AddAttribute(12, "data-table-rows-per-page", "8");
        __builder.AddAttribute(13, "class", "card");

        // <div class="card-header border-light justify-content-between">
        __builder.OpenElement(14, "div");
        // Opens the card header. Its children are, in order, the static search group and the
        // filter group, which closes just before the table markup begins.
        __builder.AddAttribute(15, "class", "card-header border-light justify-content-between");
        // Emits the search input, a bulk-delete button hidden by its d-none class, and a round
        // link to the create page as a single static markup frame. No element in this string can
        // carry Blazor event handlers or bindings. Any behaviour for the data-table-search and
        // data-table-delete-selected markers has to come from the client script.
        __builder.AddMarkupContent(16, @"<div class=""d-flex gap-2""><div class=""app-search""><input data-table-search type=""text"" class=""form-control"" placeholder=""Search invoices..."">
                            <i data-lucide=""search"" class=""app-search-icon text-muted""></i></div>
                        <button data-table-delete-selected class=""btn btn-danger d-none"">Delete</button>
                        <a href=""invoice-create"" class=""btn btn-purple rounded-circle btn-icon""><i class=""ti ti-plus fs-lg""></i></a></div>

                    ");

        // <div class="d-flex align-items-center gap-2">
        __builder.OpenElement(17, "div");
        // The right-hand group of the header holds the Filter By label, the status select with its
        // icon, and the page-size select, laid out in one flex row.
        __builder.AddAttribute(18, "class", "d-flex align-items-center gap-2");
        // The label plus trailing whitespace as raw markup. Nothing in it is dynamic, so it does
        // not need element calls of its own.
        __builder.AddMarkupContent(19, @"<span class=""me-2 fw-semibold"">Filter By:</span>

                        
                        ");

        // <div class="app-search">
        __builder.OpenElement(20, "div");
        // Wrapper that holds the status select together with the icon added after the select
        // closes.
        __builder.AddAttribute(21, "class", "app-search");

        // <select data-table-filter="status" class="form-select form-control my-1 my-md-0">
        __builder.OpenElement(22, "select");
        // The filter key status is the same string as the data-column value on the Status column
        // header in the table markup below. The two share this value in the DOM.
        __builder.AddAttribute(23, "data-table-filter", "status");
        __builder.AddAttribute(24, "class", "form-select form-control my-1 my-md-0");

        // <option value="All">Status</option>
        __builder.OpenElement(25, "option");
        // The All option, labelled Status, is the first option. No option is marked selected, so
        // the browser shows it as the initial, unfiltered choice when the page loads.
        __builder.AddAttribute(26, "value", "All");
        // AddContent HTML-encodes its text, unlike AddMarkupContent, so each option label becomes
        // a plain text node.
        __builder.AddContent(27, "Status");
        __builder.CloseElement();

        // Whitespace between options keeps the same spacing in the rendered DOM. It has its own
        // sequence number like any other frame.
        __builder.AddMarkupContent(28, @"
                                ");

        // <option value="Paid">Paid</option>
        __builder.OpenElement(29, "option");
        // Paid, Pending, Overdue and Draft are each spelled exactly like a badge label in the
        // Status column of the sample rows. Editing one side without the other leaves a filter
        // value with no matching badge text.
        __builder.AddAttribute(30, "value", "Paid");
        __builder.AddContent(31, "Paid");
        __builder.CloseElement();

        __builder.AddMarkupContent(32, @"
                                ");

        // <option value="Pending">Pending</option>
        __builder.OpenElement(33, "option");
        __builder.AddAttribute(34, "value", "Pending");
        __builder.AddContent(35, "Pending");
        __builder.CloseElement();

        __builder.AddMarkupContent(36, @"
                                ");

        // <option value="Overdue">Overdue</option>
        __builder.OpenElement(37, "option");
        __builder.AddAttribute(38, "value", "Overdue");
        __builder.AddContent(39, "Overdue");
        __builder.CloseElement();

        __builder.AddMarkupContent(40, @"
                                ");

        // <option value="Draft">Draft</option>
        __builder.OpenElement(41, "option");
        __builder.AddAttribute(42, "value", "Draft");
        __builder.AddContent(43, "Draft");
        __builder.CloseElement();

        // </select>
        __builder.CloseElement();

        // Added right after the select closes, so the icon sits inside the app-search wrapper as a
        // sibling of the select. The CloseElement that follows ends that wrapper.
        __builder.AddMarkupContent(44, "\r\n                            <i data-lucide=\"check-circle\" class=\"app-search-icon text-muted\"></i>");

        // </div> (app-search)
        __builder.CloseElement();

        // Whitespace frame between the status filter wrapper and the page-size wrapper.
        __builder.AddMarkupContent(45, @"

                        
                        ");

        // <div>
        __builder.OpenElement(46, "div");

        // <select data-table-set-rows-per-page class="form-select form-control my-1 my-md-0">
        __builder.OpenElement(47, "select");
        // Another valueless marker attribute. The select offers four sizes, and with no option
        // marked selected the browser shows 5 first.
        __builder.AddAttribute(48, "data-table-set-rows-per-page");
        __builder.AddAttribute(49, "class", "form-select form-control my-1 my-md-0");

        __builder.OpenElement(50, "option");
        // Option values are strings in the DOM, so a script reading the selected value gets text
        // such as "10", not a number.
        __builder.AddAttribute(51, "value", "5");
        __builder.AddContent(52, "5");
        __builder.CloseElement();

        __builder.AddMarkupContent(53, @"
                                ");

        __builder.OpenElement(54, "option");
        __builder.AddAttribute(55, "value", "10");
        __builder.AddContent(56, "10");
        __builder.CloseElement();

        __builder.AddMarkupContent(57, @"
                                ");

        __builder.OpenElement(58, "option");
        __builder.AddAttribute(59, "value", "15");
        __builder.AddContent(60, "15");
        __builder.CloseElement();

        __builder.AddMarkupContent(61, @"
                                ");

        __builder.OpenElement(62, "option");
        __builder.AddAttribute(63, "value", "20");
        __builder.AddContent(64, "20");
        __builder.CloseElement();

        // </select>
        __builder.CloseElement();

        // </div>
        __builder.CloseElement();

        // </div> (d-flex ... gap-2)
        __builder.CloseElement();

        // </div> (card-header)
        __builder.CloseElement();

        // Line breaks and indentation between the card header and the table. The escaped \r\n
        // pairs put carriage return and line feed characters into the output.
        __builder.AddMarkupContent(65, "\r\n\r\n                ");

        // A single markup frame holds the whole table: a header row with a select-all checkbox and
        // data-table-sort markers, and ten hard-coded invoice rows. Each row has a checkbox with
        // the file-item-check class, an id link, a date range, a client block, a product, an
        // amount, a status badge and view, edit and delete links. Because the table is one static
        // frame, C# cannot add, remove or bind rows, so changing the table means editing this
        // string. The raw literal's closing quotes sit at column zero, so no leading whitespace is
        // trimmed from its lines, and the embedded double quotes need no escaping.
        __builder.AddMarkupContent(
            66,
            """
<div class="table-responsive"><table class="table table-custom table-centered table-select table-hover w-100 mb-0"><thead class="bg-light align-middle bg-opacity-25 thead-sm"><tr class="text-uppercase fs-xxs"><th class="ps-3" style="width: 1%;"><input data-table-select-all class="form-check-input form-check-input-light fs-14 mt-0" type="checkbox" id="select-all-files" value="option"></th>
                                <th>ID</th>
                                <th>Create & End Date</th>
                                <th data-table-sort="name">Clients Name</th>
                                <th data-table-sort>Purchase</th>
                                <th data-table-sort>Amount</th>
                                <th data-table-sort data-column="status">Status</th>
                                <th class="text-center">Actions</th></tr></thead>
                        <tbody><tr><td class="ps-3"><input class="form-check-input form-check-input-light fs-14 file-item-check mt-0" type="checkbox" value="option"></td>
                                <td><h5 class="m-0"><span class="ti ti-file-invoice text-success fs-lg"></span>
                                        <a href="invoice-details" class="link-reset fw-semibold">#INS-0120010</a></h5></td>
                                <td>Feb 2 - Feb 10, 2025</td>
                                <td><div class="d-flex justify-content-start align-items-center gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-7.jpg" alt="avatar-7" class="img-fluid rounded-circle"></div>
                                        <div><h5 class="text-nowrap fs-base mb-0 lh-base"><a data-sort="name" href="pages-profile" class="link-reset">Emily
                                                    Parker</a></h5>
                                            <p class="text-muted fs-xs mb-0">emily@startupwave.io</p></div></div></td>
                                <td>Inspinia - Extended License</td>
                                <td>$999.00 USD</td>
                                <td><span class="badge bg-success-subtle text-success badge-label">Paid</span></td>
                                <td><div class="d-flex align-items-center justify-content-center gap-1"><a href="invoice-details" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                        <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                        <a href="javascript:void(0);" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a></div></td></tr>

                            <tr><td class="ps-3"><input class="form-check-input form-check-input-light fs-14 file-item-check mt-0" type="checkbox" value="option"></td>
                                <td><h5 class="m-0"><span class="ti ti-file-invoice text-warning fs-lg"></span>
                                        <a href="invoice-details" class="link-reset fw-semibold">#INS-0120009</a></h5></td>
                                <td>Feb 5 - Feb 12, 2025</td>
                                <td><div class="d-flex justify-content-start align-items-center gap-2"><div class="avatar-sm flex-shrink-0"><span class="avatar-title text-bg-info fw-bold rounded-circle">
                                                MS
                                            </span></div>
                                        <div><h5 class="text-nowrap fs-base mb-0 lh-base"><a data-sort="name" href="pages-profile" class="link-reset">Michael
                                                    Scott</a></h5>
                                            <p class="text-muted fs-xs mb-0">michael@dundermifflin.com</p></div></div></td>
                                <td>CRM Dashboard - Regular License</td>
                                <td>$249.00 USD</td>
                                <td><span class="badge bg-warning-subtle text-warning badge-label">Pending</span></td>
                                <td><div class="d-flex align-items-center justify-content-center gap-1"><a href="invoice-details" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                        <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                        <a href="javascript:void(0);" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a></div></td></tr>

                            <tr><td class="ps-3"><input class="form-check-input form-check-input-light fs-14 file-item-check mt-0" type="checkbox" value="option"></td>
                                <td><h5 class="m-0"><span class="ti ti-file-invoice text-danger fs-lg"></span>
                                        <a href="invoice-details" class="link-reset fw-semibold">#INS-0120008</a></h5></td>
                                <td>Jan 10 - Jan 15, 2025</td>
                                <td><div class="d-flex justify-content-start align-items-center gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-3.jpg" alt="avatar-3" class="img-fluid rounded-circle"></div>
                                        <div><h5 class="text-nowrap fs-base mb-0 lh-base"><a data-sort="name" href="pages-profile" class="link-reset">Samantha
                                                    Reed</a></h5>
                                            <p class="text-muted fs-xs mb-0">samantha@alphatech.com</p></div></div></td>
                                <td>Landing Page - Agency Pack</td>
                                <td>$349.00 USD</td>
                                <td><span class="badge bg-danger-subtle text-danger badge-label">Overdue</span></td>
                                <td><div class="d-flex align-items-center justify-content-center gap-1"><a href="invoice-details" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                        <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                        <a href="javascript:void(0);" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a></div></td></tr>

                            <tr><td class="ps-3"><input class="form-check-input form-check-input-light fs-14 file-item-check mt-0" type="checkbox" value="option"></td>
                                <td><h5 class="m-0"><span class="ti ti-file-invoice text-primary fs-lg"></span>
                                        <a href="invoice-details" class="link-reset fw-semibold">#INS-0120007</a></h5></td>
                                <td>Mar 1 - Mar 5, 2025</td>
                                <td><div class="d-flex justify-content-start align-items-center gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-2.jpg" alt="avatar-2" class="img-fluid rounded-circle"></div>
                                        <div><h5 class="text-nowrap fs-base mb-0 lh-base"><a data-sort="name" href="pages-profile" class="link-reset">Jonathan
                                                    Lee</a></h5>
                                            <p class="text-muted fs-xs mb-0">jonathan@zenflow.io</p></div></div></td>
                                <td>Task Manager - SaaS Version</td>
                                <td>$799.00 USD</td>
                                <td><span class="badge bg-info-subtle text-info badge-label">Draft</span></td>
                                <td><div class="d-flex align-items-center justify-content-center gap-1"><a href="invoice-details" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                        <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                        <a href="javascript:void(0);" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a></div></td></tr>

                            <tr><td class="ps-3"><input class="form-check-input form-check-input-light fs-14 file-item-check mt-0" type="checkbox" value="option"></td>
                                <td><h5 class="m-0"><span class="ti ti-file-invoice text-success fs-lg"></span>
                                        <a href="invoice-details" class="link-reset fw-semibold">#INS-0120006</a></h5></td>
                                <td>Mar 10 - Mar 15, 2025</td>
                                <td><div class="d-flex justify-content-start align-items-center gap-2"><div class="avatar-sm flex-shrink-0"><span class="avatar-title text-bg-primary fw-bold rounded-circle">
                                                CD
                                            </span></div>
                                        <div><h5 class="text-nowrap fs-base mb-0 lh-base"><a data-sort="name" href="pages-profile" class="link-reset">Carlos
                                                    Diaz</a></h5>
                                            <p class="text-muted fs-xs mb-0">carlos@themeverse.com</p></div></div></td>
                                <td>Admin Panel - Developer License</td>
                                <td>$1,199.00 USD</td>
                                <td><span class="badge bg-success-subtle text-success badge-label">Paid</span></td>
                                <td><div class="d-flex align-items-center justify-content-center gap-1"><a href="invoice-details" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                        <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                        <a href="javascript:void(0);" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a></div></td></tr>

                            <tr><td class="ps-3"><input class="form-check-input form-check-input-light fs-14 file-item-check mt-0" type="checkbox" value="option"></td>
                                <td><h5 class="m-0"><span class="ti ti-file-invoice text-warning fs-lg"></span>
                                        <a href="invoice-details" class="link-reset fw-semibold">#INS-0120005</a></h5></td>
                                <td>Mar 20 - Mar 25, 2025</td>
                                <td><div class="d-flex justify-content-start align-items-center gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-4.jpg" alt="avatar-4" class="img-fluid rounded-circle"></div>
                                        <div><h5 class="text-nowrap fs-base mb-0 lh-base"><a data-sort="name" href="pages-profile" class="link-reset">Lisa
                                                    Brown</a></h5>
                                            <p class="text-muted fs-xs mb-0">lisa@digitize.io</p></div></div></td>
                                <td>Analytics Suite - Enterprise</td>
                                <td>$1,499.00 USD</td>
                                <td><span class="badge bg-warning-subtle text-warning badge-label">Pending</span></td>
                                <td><div class="d-flex align-items-center justify-content-center gap-1"><a href="invoice-details" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                        <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                        <a href="javascript:void(0);" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a></div></td></tr>

                            <tr><td class="ps-3"><input class="form-check-input form-check-input-light fs-14 file-item-check mt-0" type="checkbox" value="option"></td>
                                <td><h5 class="m-0"><span class="ti ti-file-invoice text-primary fs-lg"></span>
                                        <a href="invoice-details" class="link-reset fw-semibold">#INS-0120004</a></h5></td>
                                <td>Apr 1 - Apr 7, 2025</td>
                                <td><div class="d-flex justify-content-start align-items-center gap-2"><div class="avatar-sm flex-shrink-0"><span class="avatar-title text-bg-success fw-bold rounded-circle">
                                                RM
                                            </span></div>
                                        <div><h5 class="text-nowrap fs-base mb-0 lh-base"><a data-sort="name" href="pages-profile" class="link-reset">Ryan
                                                    Mitchell</a></h5>
                                            <p class="text-muted fs-xs mb-0">ryan@bizsol.com</p></div></div></td>
                                <td>Sales App - Regular License</td>
                                <td>$499.00 USD</td>
                                <td><span class="badge bg-info-subtle text-info badge-label">Draft</span></td>
                                <td><div class="d-flex align-items-center justify-content-center gap-1"><a href="invoice-details" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                        <a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                        <a href="#" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a></div></td></tr>

                            <tr><td class="ps-3"><input class="form-check-input form-check-input-light fs-14 file-item-check mt-0" type="checkbox" value="option"></td>
                                <td><h5 class="m-0"><span class="ti ti-file-invoice text-success fs-lg"></span>
                                        <a href="invoice-details" class="link-reset fw-semibold">#INS-0120003</a></h5></td>
                                <td>Apr 8 - Apr 12, 2025</td>
                                <td><div class="d-flex justify-content-start align-items-center gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-8.jpg" alt="avatar-8" class="img-fluid rounded-circle"></div>
                                        <div><h5 class="text-nowrap fs-base mb-0 lh-base"><a data-sort="name" href="pages-profile" class="link-reset">Nina
                                                    Hughes</a></h5>
                                            <p class="text-muted fs-xs mb-0">nina@creativelabs.io</p></div></div></td>
                                <td>Marketing Kit - Extended License</td>
                                <td>$899.00 USD</td>
                                <td><span class="badge bg-success-subtle text-success badge-label">Paid</span></td>
                                <td><div class="d-flex align-items-center justify-content-center gap-1"><a href="invoice-details" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                        <a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                        <a href="#" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a></div></td></tr>

                            <tr><td class="ps-3"><input class="form-check-input form-check-input-light fs-14 file-item-check mt-0" type="checkbox" value="option"></td>
                                <td><h5 class="m-0"><span class="ti ti-file-invoice text-warning fs-lg"></span>
                                        <a href="invoice-details" class="link-reset fw-semibold">#INS-0120002</a></h5></td>
                                <td>Apr 10 - Apr 14, 2025</td>
                                <td><div class="d-flex justify-content-start align-items-center gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-9.jpg" alt="avatar-9" class="img-fluid rounded-circle"></div>
                                        <div><h5 class="text-nowrap fs-base mb-0 lh-base"><a data-sort="name" href="pages-profile" class="link-reset">Oliver
                                                    Grant</a></h5>
                                            <p class="text-muted fs-xs mb-0">oliver@nextgenapps.com</p></div></div></td>
                                <td>Mobile Kit - Standard Plan</td>
                                <td>$599.00 USD</td>
                                <td><span class="badge bg-warning-subtle text-warning badge-label">Pending</span></td>
                                <td><div class="d-flex align-items-center justify-content-center gap-1"><a href="invoice-details" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                        <a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                        <a href="#" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a></div></td></tr>

                            <tr><td class="ps-3"><input class="form-check-input form-check-input-light fs-14 file-item-check mt-0" type="checkbox" value="option"></td>
                                <td><h5 class="m-0"><span class="ti ti-file-invoice text-danger fs-lg"></span>
                                        <a href="invoice-details" class="link-reset fw-semibold">#INS-0120001</a></h5></td>
                                <td>Apr 15 - Apr 20, 2025</td>
                                <td><div class="d-flex justify-content-start align-items-center gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-10.jpg" alt="avatar-10" class="img-fluid rounded-circle"></div>
                                        <div><h5 class="text-nowrap fs-base mb-0 lh-base"><a data-sort="name" href="pages-profile" class="link-reset">Sophia
                                                    Kim</a></h5>
                                            <p class="text-muted fs-xs mb-0">sophia@pixelhub.io</p></div></div></td>
                                <td>UI Kit - Commercial License</td>
                                <td>$749.00 USD</td>
                                <td><span class="badge bg-danger-subtle text-danger badge-label">Overdue</span></td>
                                <td><div class="d-flex align-items-center justify-content-center gap-1"><a href="invoice-details" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                        <a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                        <a href="#" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a></div></td></tr></tbody></table></div>
                
"""
        );

        // The footer holds two empty containers, one marked data-table-pagination-info with the
        // value invoices and one marked data-table-pagination. This class writes nothing into
        // either of them.
        __builder.AddMarkupContent(67, "<div class=\"card-footer border-0\"><div class=\"d-flex justify-content-between align-items-center\"><div data-table-pagination-info=\"invoices\"></div>\r\n\r\n                        <div data-table-pagination></div></div></div>");

        // </div> (card)
        __builder.CloseElement();

        // </div> (col-12)
        __builder.CloseElement();

        // </div> (row)
        __builder.CloseElement();


        // </div> (container-fluid)
        __builder.CloseElement();
    }

    /// <summary>
    /// Runs after each render, once the browser DOM has been updated, so the table and its marker
    /// attributes exist before any script touches them. It is not called during prerendering, when
    /// JavaScript interop is unavailable, which is why the setup lives here and not in an
    /// initialization method.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The guard limits the import and the three setup calls to the first render of this
        // component instance. Without it, any later render would import again and rerun the setup
        // against the same DOM.
        if (firstRender)
        {
            // The interop layer treats the identifier import as a dynamic import of the script at
            // this path and returns a module reference. The call is awaited, so the calls below
            // start only after the module has loaded and its top-level code has run.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/custom-table.js");
            // This call goes to JsRuntime, not to _module, so the identifier is resolved as a
            // function on the global window object. If no such function exists there, the await
            // throws a JSException.
            await JsRuntime.InvokeVoidAsync("loadCustomTable");
            // Each call is awaited before the next starts, so they always run in this order. An
            // exception from any of them skips the remaining calls and propagates out of
            // OnAfterRenderAsync, because nothing here catches it.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            // The last of the three sequential setup calls, also resolved on the global window
            // object.
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Derives from RenderModeAttribute so it can be applied to Index as a render-mode attribute.
    /// It is nested and private, and the attribute on Index reaches it by its short name, with the
    /// Attribute suffix dropped.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Returns the built-in interactive server mode, so after the first response the component
        /// keeps running over a live connection to the server. That connection is what lets
        /// OnAfterRenderAsync run and JavaScript interop calls reach the browser.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
