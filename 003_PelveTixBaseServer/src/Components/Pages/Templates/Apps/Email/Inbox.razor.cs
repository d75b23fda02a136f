/*
 * Renders a static email inbox page at a fixed route. The page is laid out as shared layout
 * components around one constant HTML block that holds the folder sidebar, the toolbar, the
 * message table and a loading indicator. The C# side never builds rows from data or handles
 * clicks, so every visible value is fixed text in that block. Behaviour comes from the browser:
 * after the first interactive render the component imports two JavaScript modules and then calls
 * four global setup functions in a fixed order. The injected runtime and the two module fields are
 * the only state, and the fields are written only on that first render.
 */
using PelveTix.Base.Server.Components.Layout.Partials;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Apps.Email
{
    /// <summary>
    /// Registers the component with the router at this path. The Inbox link in the sidebar markup
    /// points back to this same path, so following it renders this component again.
    /// </summary>
    [Route("/blazor/apps/email/inbox")]
    [Inbox.InteractiveServerRenderMode]
    public class Inbox : ComponentBase
    {
        /// <summary>
        /// Filled by dependency injection before any lifecycle method runs, so OnAfterRenderAsync
        /// can use it without a null check. It is the only way this component reaches the browser.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        /// <summary>
        /// Hold the module references returned by the two dynamic imports in OnAfterRenderAsync.
        /// They stay null until the first interactive render has finished its imports.
        /// </summary>
        private IJSObjectReference _module0, _module1;

        /// <summary>
        /// A raw string literal, so the HTML's double quotes need no escaping. The closing
        /// delimiter sits at column zero, so no leading whitespace is removed from the content. The
        /// sidebar badge counts and the attachment counts are fixed text, not counts taken from the
        /// rows below. The element ids, the data-table, data-table-search, data-table-rows-per-page
        /// and data-simplebar attributes, and the email-item-check, select-all-email and
        /// mark-as-read classes are never read by this class. They are left in the markup for
        /// client script to select.
        /// </summary>
        private const string InboxContentMarkup = """
<div class="outlook-box email-app"><div class="offcanvas-lg offcanvas-start outlook-left-menu outlook-left-menu-sm" id="emailSidebaroffcanvas" tabindex="-1"><div class="card h-100 mb-0 rounded-end-0" data-simplebar><div class="card-body"><a class="btn btn-danger fw-medium w-100" href="/blazor/apps/email/compose">Compose</a>
                            <div class="list-group list-group-flush list-custom mt-3"><a class="list-group-item list-group-item-action active" href="/blazor/apps/email/inbox"><i class="ti ti-inbox me-1 opacity-75 fs-lg align-middle"></i>
                                    <span class="align-middle">Inbox</span>
                                    <span class="badge align-middle bg-danger-subtle fs-xxs text-danger float-end">21</span></a>
                                <a class="list-group-item list-group-item-action" href="/javascript: void(0);"><i class="ti ti-send-2 me-1 opacity-75 fs-lg align-middle"></i>
                                    <span class="align-middle">Sent</span></a>
                                <a class="list-group-item list-group-item-action" href="/javascript: void(0);"><i class="ti ti-star me-1 opacity-75 fs-lg align-middle"></i>
                                    <span class="align-middle">Starred</span></a>
                                <a class="list-group-item list-group-item-action" href="/javascript: void(0);"><i class="ti ti-clock me-1 opacity-75 fs-lg align-middle"></i>
                                    <span class="align-middle">Scheduled</span></a>
                                <a class="list-group-item list-group-item-action" href="/javascript: void(0);"><i class="ti ti-pencil me-1 opacity-75 fs-lg align-middle"></i>
                                    <span class="align-middle">Drafts</span>
                                    <span class="badge align-middle bg-secondary-subtle text-secondary fs-xxs float-end">9</span></a>
                                <a class="list-group-item list-group-item-action" href="/javascript: void(0);"><i class="ti ti-alert-circle me-1 opacity-75 fs-lg align-middle"></i>
                                    <span class="align-middle">Important</span></a>
                                <a class="list-group-item list-group-item-action" href="/javascript: void(0);"><i class="ti ti-ban me-1 opacity-75 fs-lg align-middle"></i>
                                    <span class="align-middle">Spam</span></a>
                                <a class="list-group-item list-group-item-action" href="/javascript: void(0);"><i class="ti ti-trash me-1 opacity-75 fs-lg align-middle"></i>
                                    <span class="align-middle">Trash</span></a>
                                <div class="list-group-item mt-2"><span class="align-middle">Labels</span></div>
                                <a class="list-group-item list-group-item-action" href="/javascript: void(0);"><i class="ti ti-chart-donut me-1 align-middle fs-sm text-primary"></i>
                                    <span class="align-middle">Business</span></a>
                                <a class="list-group-item list-group-item-action" href="/javascript: void(0);"><i class="ti ti-chart-donut me-1 align-middle fs-sm text-secondary"></i>
                                    <span class="align-middle">Personal</span></a>
                                <a class="list-group-item list-group-item-action" href="/javascript: void(0);"><i class="ti ti-chart-donut me-1 align-middle fs-sm text-info"></i>
                                    <span class="align-middle">Friends</span></a>
                                <a class="list-group-item list-group-item-action" href="/javascript: void(0);"><i class="ti ti-chart-donut me-1 align-middle fs-sm text-warning"></i>
                                    <span class="align-middle">Family</span></a></div></div></div></div>
                <div class="card h-100 mb-0 rounded-start-0 flex-grow-1 border-start-0" data-table data-table-rows-per-page="15"><div class="card-header d-lg-none d-flex gap-2"><button aria-controls="emailSidebaroffcanvas" class="btn btn-default btn-icon" data-bs-target="#emailSidebaroffcanvas" data-bs-toggle="offcanvas" type="button"><i class="ti ti-menu-4 fs-lg"></i></button>
                        <div class="app-search"><input class="form-control" placeholder="Search mails..." type="text">
                            <i class="ti ti-search app-search-icon text-muted"></i></div></div>
                    <div class="card-header card-bg justify-content-between"><div class="d-flex flex-wrap align-items-center gap-1"><input class="form-check-input form-check-input-light fs-14 mt-0 me-3" id="select-all-email" type="checkbox">
                            
                            <button class="btn btn-default btn-icon btn-sm" data-bs-toggle="tooltip" title="Delete" type="button"><i class="ti ti-trash fs-lg"></i></button>
                            
                            <button class="btn btn-default btn-icon btn-sm" data-bs-toggle="tooltip" title="Mark as Read" type="button"><i class="ti ti-mail-opened fs-lg"></i></button>
                            
                            <button class="btn btn-default btn-icon btn-sm" data-bs-toggle="tooltip" title="Tag" type="button"><i class="ti ti-tag fs-lg"></i></button>
                            
                            <button class="btn btn-default btn-icon btn-sm" data-bs-toggle="tooltip" title="Archive" type="button"><i class="ti ti-archive fs-lg"></i></button>
                            
                            <button class="btn btn-default btn-icon btn-sm" data-bs-toggle="tooltip" title="Move to Folder" type="button"><i class="ti ti-folder fs-lg"></i></button>
                            
                            <button class="btn btn-default btn-icon btn-sm" data-bs-toggle="tooltip" title="Forward" type="button"><i class="ti ti-mail-forward fs-lg"></i></button>
                            
                            <button class="btn btn-default btn-icon btn-sm" data-bs-toggle="tooltip" title="Snooze" type="button"><i class="ti ti-clock-pause fs-lg"></i></button>
                            
                            <button class="btn btn-default btn-icon btn-sm" data-bs-toggle="tooltip" title="Mark as Important" type="button"><i class="ti ti-alert-circle fs-lg"></i></button></div>
                        <div class="app-search d-none d-lg-inline-flex"><input class="form-control" data-table-search placeholder="Search mails..." type="text">
                            <i class="ti ti-search app-search-icon text-muted"></i></div></div>
                    <div class="card-body p-0" data-simplebar data-simplebar-md style="height: calc(100% - 100px)"><div class="table-responsive"><table class="table table-hover table-select mb-0"><tbody><tr class="position-relative"><td class="ps-3" style="width: 1%"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                                <button class="btn p-0 text-warning fs-xl"><i class="ti ti-star-filled"></i></button></div></td>
                                        <td><div class="d-flex align-items-center gap-2"><img alt="user avatar" class="avatar-xs rounded-circle" src="/base/inspinia-blazor/images/users/user-5.jpg">
                                                <h5 class="fs-base mb-0 fw-medium">Amanda Reyes</h5></div></td>
                                        <td><a class="link-reset fs-base fw-medium stretched-link" href="/blazor/apps/email/details">Design Review &amp; Feedback</a>
                                            <span class="d-xl-inline-block d-none">—</span>
                                            <span class="fs-base text-muted d-xl-inline-block d-none mb-0">I’ve reviewed
                                                the updated UI mockups. Great work overall—just a few...</span></td>
                                        <td style="width: 1%"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                                <span class="fw-semibold">3</span></div></td>
                                        <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 20, 10:12 AM</p></td></tr>
                                    <tr class="position-relative"><td class="ps-3" style="width: 1%"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                                <button class="btn p-0 text-warning fs-xl"><i class="ti ti-star-filled"></i></button></div></td>
                                        <td><div class="d-flex align-items-center gap-2"><img alt="user avatar" class="avatar-xs rounded-circle" src="/base/inspinia-blazor/images/users/user-2.jpg">
                                                <h5 class="fs-base mb-0 fw-medium">George Thomas</h5></div></td>
                                        <td><a class="link-reset fs-base fw-medium stretched-link" href="/blazor/apps/email/details">Request for Meeting</a>
                                            <span class="d-xl-inline-block d-none">—</span>
                                            <span class="fs-base text-muted d-xl-inline-block d-none mb-0">Are you
                                                available for a quick sync-up this week regarding the roadmap?</span></td>
                                        <td style="width: 1%"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                                <span class="fw-semibold">1</span></div></td>
                                        <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 19, 4:45 PM</p></td></tr>
                                    <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                                <button class="btn p-0 text-muted fs-xl"><i class="ti ti-star"></i></button></div></td>
                                        <td><div class="d-flex align-items-center gap-2"><div class="avatar-xs"><span class="avatar-title text-bg-primary rounded-circle">L</span></div>
                                                <h5 class="fs-base mb-0 fw-medium">Lucas Martin</h5></div></td>
                                        <td><a class="link-reset fs-base fw-medium stretched-link" href="/blazor/apps/email/details">Q2 Marketing Strategy</a>
                                            <span class="d-xl-inline-block d-none">—</span>
                                            <span class="fs-base text-muted d-xl-inline-block d-none mb-0">Here's the
                                                proposed outline for our Q2 campaign and goals...</span></td>
                                        <td style="width: 1%"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                                <span class="fw-semibold">2</span></div></td>
                                        <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 19, 11:30 AM</p></td></tr>
                                    <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                                <button class="btn p-0 text-warning fs-xl"><i class="ti ti-star-filled"></i></button></div></td>
                                        <td><div class="d-flex align-items-center gap-2"><img alt="user avatar" class="avatar-xs rounded-circle" src="/base/inspinia-blazor/images/users/user-6.jpg">
                                                <h5 class="fs-base mb-0 fw-medium">Sophia Lee</h5></div></td>
                                        <td><a class="link-reset fs-base fw-medium stretched-link" href="/blazor/apps/email/details">Final Invoice Attached</a>
                                            <span class="d-xl-inline-block d-none">—</span>
                                            <span class="fs-base text-muted d-xl-inline-block d-none mb-0">Attached is
                                                the invoice for the April sprint deliverables. Let me know...</span></td>
                                        <td style="width: 1%"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                                <span class="fw-semibold">1</span></div></td>
                                        <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 18, 6:05 PM</p></td></tr>
                                    <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                                <button class="btn p-0 text-muted fs-xl"><i class="ti ti-star"></i></button></div></td>
                                        <td><div class="d-flex align-items-center gap-2"><div class="avatar-xs"><span class="avatar-title text-bg-danger fw-bold rounded-circle">D</span></div>
                                                <h5 class="fs-base mb-0 fw-medium">Daniel Kim</h5></div></td>
                                        <td><a class="link-reset fs-base fw-medium stretched-link" href="/blazor/apps/email/details">Team Offsite Agenda</a>
                                            <span class="d-xl-inline-block d-none">—</span>
                                            <span class="fs-base text-muted d-xl-inline-block d-none mb-0">Here’s a
                                                rough outline for the team offsite activities next month...</span></td>
                                        <td style="width: 1%"><div class="d-flex align-items-center gap-1 opacity-25"><i class="ti ti-paperclip"></i>
                                                <span class="fw-semibold">0</span></div></td>
                                        <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 18, 1:20 PM</p></td></tr>
                                    <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                                <button class="btn p-0 text-muted fs-xl"><i class="ti ti-star"></i></button></div></td>
                                        <td><div class="d-flex align-items-center gap-2"><div class="avatar-xs"><span class="avatar-title bg-secondary-subtle text-secondary fw-bold rounded-circle">C</span></div>
                                                <h5 class="fs-base mb-0 fw-medium">Chloe Bennett</h5></div></td>
                                        <td><a class="link-reset fs-base fw-medium stretched-link" href="/blazor/apps/email/details">Welcome to the Project!</a>
                                            <span class="d-xl-inline-block d-none">—</span>
                                            <span class="fs-base text-muted d-xl-inline-block d-none mb-0">Excited to
                                                have you on board. Let’s have a quick intro call tomorrow...</span></td>
                                        <td style="width: 1%"><div class="d-flex align-items-center gap-1 opacity-25"><i class="ti ti-paperclip"></i>
                                                <span class="fw-semibold">0</span></div></td>
                                        <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 17, 9:18 AM</p></td></tr>
                                    <tr class="position-relative"><td class="ps-3" style="width: 1%"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                                <button class="btn p-0 text-warning fs-xl"><i class="ti ti-star-filled"></i></button></div></td>
                                        <td><div class="d-flex align-items-center gap-2"><img alt="user avatar" class="avatar-xs rounded-circle" src="/base/inspinia-blazor/images/users/user-6.jpg">
                                                <h5 class="fs-base mb-0 fw-medium">James Carter</h5></div></td>
                                        <td><a class="link-reset fs-base fw-medium stretched-link" href="/blazor/apps/email/details">Meeting Follow-up Notes</a>
                                            <span class="d-xl-inline-block d-none">—</span>
                                            <span class="fs-base text-muted d-xl-inline-block d-none mb-0">Thanks for
                                                the insights today. Please find the summary and action points...</span></td>
                                        <td style="width: 1%"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                                <span class="fw-semibold">1</span></div></td>
                                        <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 17, 2:45 PM</p></td></tr>
                                    <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                                <button class="btn p-0 text-muted fs-xl"><i class="ti ti-star"></i></button></div></td>
                                        <td><div class="d-flex align-items-center gap-2"><img alt="user avatar" class="avatar-xs rounded-circle" src="/base/inspinia-blazor/images/users/user-7.jpg">
                                                <h5 class="fs-base mb-0 fw-medium">Sophia Allen</h5></div></td>
                                        <td><a class="link-reset fs-base fw-medium stretched-link" href="/blazor/apps/email/details">Project Files Delivered</a>
                                            <span class="d-xl-inline-block d-none">—</span>
                                            <span class="fs-base text-muted d-xl-inline-block d-none mb-0">The final
                                                batch of designs and documentation has been uploaded to the
                                                drive...</span></td>
                                        <td style="width: 1%"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                                <span class="fw-semibold">2</span></div></td>
                                        <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 16, 11:05 AM</p></td></tr>
                                    <tr class="position-relative"><td class="ps-3" style="width: 1%"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                                <button class="btn p-0 text-muted fs-xl"><i class="ti ti-star"></i></button></div></td>
                                        <td><div class="d-flex align-items-center gap-2"><img alt="user avatar" class="avatar-xs rounded-circle" src="/base/inspinia-blazor/images/users/user-8.jpg">
                                                <h5 class="fs-base mb-0 fw-medium">Michael Chen</h5></div></td>
                                        <td><a class="link-reset fs-base fw-medium stretched-link" href="/blazor/apps/email/details">Re: Budget Estimate</a>
                                            <span class="d-xl-inline-block d-none">—</span>
                                            <span class="fs-base text-muted d-xl-inline-block d-none mb-0">The budget
                                                looks good overall, but we might need to adjust the Q3
                                                allocations...</span></td>
                                        <td style="width: 1%"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                                <span class="fw-semibold">1</span></div></td>
                                        <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 15, 6:28 PM</p></td></tr>
                                    <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                                <button class="btn p-0 text-muted fs-xl"><i class="ti ti-star"></i></button></div></td>
                                        <td><div class="d-flex align-items-center gap-2"><div class="avatar-xs"><span class="avatar-title text-bg-dark fw-bold rounded-circle">E</span></div>
                                                <h5 class="fs-base mb-0 fw-medium">Emma Watson</h5></div></td>
                                        <td><a class="link-reset fs-base fw-medium stretched-link" href="/blazor/apps/email/details">Collaboration Opportunity</a>
                                            <span class="d-xl-inline-block d-none">—</span>
                                            <span class="fs-base text-muted d-xl-inline-block d-none mb-0">I’d love to
                                                chat about a possible partnership on our upcoming launch event...</span></td>
                                        <td style="width: 1%"><div class="d-flex align-items-center gap-1 opacity-25"><i class="ti ti-paperclip"></i>
                                                <span class="fw-semibold">0</span></div></td>
                                        <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 14, 3:59 PM</p></td></tr>
                                    <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                                <button class="btn p-0 text-warning fs-xl"><i class="ti ti-star-filled"></i></button></div></td>
                                        <td><div class="d-flex align-items-center gap-2"><img alt="user avatar" class="avatar-xs rounded-circle" src="/base/inspinia-blazor/images/users/user-10.jpg">
                                                <h5 class="fs-base mb-0 fw-medium">Daniel White</h5></div></td>
                                        <td><a class="link-reset fs-base fw-medium stretched-link" href="/blazor/apps/email/details">Reschedule Request</a>
                                            <span class="d-xl-inline-block d-none">—</span>
                                            <span class="fs-base text-muted d-xl-inline-block d-none mb-0">Can we move
                                                our call to Friday afternoon instead? Something urgent came up...</span></td>
                                        <td style="width: 1%"><div class="d-flex align-items-center gap-1 opacity-25"><i class="ti ti-paperclip"></i>
                                                <span class="fw-semibold">0</span></div></td>
                                        <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 13, 10:20 AM</p></td></tr>
                                    <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                                <button class="btn p-0 text-warning fs-xl"><i class="ti ti-star-filled"></i></button></div></td>
                                        <td><div class="d-flex align-items-center gap-2"><img alt="user avatar" class="avatar-xs rounded-circle" src="/base/inspinia-blazor/images/users/user-3.jpg">
                                                <h5 class="fs-base mb-0 fw-medium">James Walker</h5></div></td>
                                        <td><a class="link-reset fs-base fw-medium stretched-link" href="/blazor/apps/email/details">Monthly Report Submission</a>
                                            <span class="d-xl-inline-block d-none">—</span>
                                            <span class="fs-base text-muted d-xl-inline-block d-none mb-0">Please find
                                                the attached monthly performance report for your review...</span></td>
                                        <td style="width: 1%"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                                <span class="fw-semibold">1</span></div></td>
                                        <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 16, 11:42 AM</p></td></tr>
                                    <tr class="position-relative"><td class="ps-3" style="width: 1%"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                                <button class="btn p-0 text-muted fs-xl"><i class="ti ti-star"></i></button></div></td>
                                        <td><div class="d-flex align-items-center gap-2"><div class="avatar-xs"><span class="avatar-title text-bg-warning fw-bold rounded-circle">E</span></div>
                                                <h5 class="fs-base mb-0 fw-medium">Emma Johnson</h5></div></td>
                                        <td><a class="link-reset fs-base fw-medium stretched-link" href="/blazor/apps/email/details">Design Assets Update</a>
                                            <span class="d-xl-inline-block d-none">—</span>
                                            <span class="fs-base text-muted d-xl-inline-block d-none mb-0">I’ve uploaded
                                                the latest illustrations and icons to the shared folder...</span></td>
                                        <td style="width: 1%"><div class="d-flex align-items-center gap-1 opacity-25"><i class="ti ti-paperclip"></i>
                                                <span class="fw-semibold">0</span></div></td>
                                        <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 16, 8:09 AM</p></td></tr>
                                    <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                                <button class="btn p-0 text-warning fs-xl"><i class="ti ti-star-filled"></i></button></div></td>
                                        <td><div class="d-flex align-items-center gap-2"><img alt="user avatar" class="avatar-xs rounded-circle" src="/base/inspinia-blazor/images/users/user-9.jpg">
                                                <h5 class="fs-base mb-0 fw-medium">Noah Patel</h5></div></td>
                                        <td><a class="link-reset fs-base fw-medium stretched-link" href="/blazor/apps/email/details">Updated Meeting Schedule</a>
                                            <span class="d-xl-inline-block d-none">—</span>
                                            <span class="fs-base text-muted d-xl-inline-block d-none mb-0">Please review
                                                the adjusted times for next week's client meetings...</span></td>
                                        <td style="width: 1%"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                                <span class="fw-semibold">2</span></div></td>
                                        <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 15, 4:55 PM</p></td></tr>
                                    <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                                <button class="btn p-0 text-muted fs-xl"><i class="ti ti-star"></i></button></div></td>
                                        <td><div class="d-flex align-items-center gap-2"><img alt="user avatar" class="avatar-xs rounded-circle" src="/base/inspinia-blazor/images/users/user-3.jpg">
                                                <h5 class="fs-base mb-0 fw-medium">Ava Thompson</h5></div></td>
                                        <td><a class="link-reset fs-base fw-medium stretched-link" href="/blazor/apps/email/details">Client Feedback Notes</a>
                                            <span class="d-xl-inline-block d-none">—</span>
                                            <span class="fs-base text-muted d-xl-inline-block d-none mb-0">Attached is
                                                the client feedback from last week’s demo session...</span></td>
                                        <td style="width: 1%"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                                <span class="fw-semibold">1</span></div></td>
                                        <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 15, 9:32 AM</p></td></tr>
                                    <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                                <button class="btn p-0 text-muted fs-xl"><i class="ti ti-star"></i></button></div></td>
                                        <td><div class="d-flex align-items-center gap-2"><img alt="user avatar" class="avatar-xs rounded-circle" src="/base/inspinia-blazor/images/users/user-1.jpg">
                                                <h5 class="fs-base mb-0 fw-medium">Liam Garcia</h5></div></td>
                                        <td><a class="link-reset fs-base fw-medium stretched-link" href="/blazor/apps/email/details">Weekly Sync Meeting</a>
                                            <span class="d-xl-inline-block d-none">—</span>
                                            <span class="fs-base text-muted d-xl-inline-block d-none mb-0">Let’s discuss
                                                blockers and updates on the current sprints in our sync...</span></td>
                                        <td style="width: 1%"><div class="d-flex align-items-center gap-1 opacity-25"><i class="ti ti-paperclip"></i>
                                                <span class="fw-semibold">0</span></div></td>
                                        <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 14, 3:30 PM</p></td></tr></tbody></table></div>
                        
                        <div class="d-flex align-items-center justify-content-center gap-2 p-3"><strong>Loading...</strong>
                            <div aria-hidden="true" class="spinner-border spinner-border-sm text-danger" role="status"></div></div></div></div></div>
""";

        /// <summary>
        /// Builds the render tree by hand instead of from Razor markup, so nesting depends on
        /// matching every Open call with a Close. The numbers from 0 to 18 are frame sequence
        /// numbers. The diff uses them to pair frames between renders, so each call must keep a
        /// fixed, distinct literal that rises in source order. Three elements are opened here and
        /// closed in reverse order, and six components are opened and closed. Layout components and
        /// whitespace frames alternate so the output keeps the spacing of the source layout.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Opens the outer wrapper div at sequence 0. Topbar, Sidenav and the content-page div
            // are all its children until it is closed near the end of the method.
            builder.OpenElement(0, "div");
            // Attributes must be added right after OpenElement and before any child frame. Moving
            // this line below the Topbar call would make the builder throw.
            builder.AddAttribute(1, "class", "wrapper");
            // Opens the top bar component. Opening and closing it with nothing in between passes
            // no parameters, so it renders with its own defaults.
            builder.OpenComponent<Topbar>(2);
            // Closes Topbar at once, so it gets no child content and no parameters.
            builder.CloseComponent();
            // Adds a whitespace text node between the top bar and the side navigation. Removing it
            // changes only whitespace in the DOM, but the following sequence numbers would then
            // still have to keep rising.
            builder.AddMarkupContent(3, "\r\n    ");
            // Opens the side navigation component inside the wrapper, again with no parameters.
            builder.OpenComponent<Sidenav>(4);
            // Closes Sidenav, leaving the builder back at the wrapper div's child level.
            builder.CloseComponent();
            // Another run of line breaks and spaces copied from the source layout. It is emitted
            // as one markup frame, not as separate text frames.
            builder.AddMarkupContent(5, "\r\n\r\n    \r\n    \r\n    \r\n    ");

            // Opens the content-page div at sequence 6. It stays open past the container so the
            // Footer below ends up inside it, after the page content.
            builder.OpenElement(6, "div");
            // Sets this div's class before any child frame, as the builder requires.
            builder.AddAttribute(7, "class", "content-page");
            // Opens the inner container-fluid div that holds the breadcrumb and the inbox markup.
            // It is closed before the Footer is added.
            builder.OpenElement(8, "div");
            // The class attribute for the container, added right after its OpenElement.
            builder.AddAttribute(9, "class", "container-fluid");
            // Opens the breadcrumb component. Its two parameters must be added before
            // CloseComponent.
            builder.OpenComponent<PageBreadcrumb>(10);
            // Parameters are matched by name to the component's parameter properties. A misspelled
            // name here would only surface at render time, when the framework fails to set an
            // unknown parameter.
            builder.AddComponentParameter(11, "SubTitle", "Email");
            // Both the subtitle and the title are set to the same literal, so the breadcrumb shows
            // the same word at both levels.
            builder.AddComponentParameter(12, "Title", "Email");
            // Closing the component hands the two collected parameters to the breadcrumb for its
            // render.
            builder.CloseComponent();
            // Adds whitespace between the breadcrumb and the inbox block, matching the source
            // indentation.
            builder.AddMarkupContent(13, "\r\n\r\n            ");
            // Inserts the whole inbox block as one raw markup frame. Its HTML is not split into
            // separate frames, so Blazor attaches no event handlers inside it. Every button,
            // checkbox and link in it is either plain navigation or left to the imported scripts.
            // The same constant string is passed on each render.
            builder.AddMarkupContent(14, InboxContentMarkup);
            // Closes container-fluid, which was opened at sequence 8. content-page and wrapper are
            // still open.
            builder.CloseElement();
            // Whitespace between the container and the footer, still inside content-page.
            builder.AddMarkupContent(15, "\r\n\r\n        ");
            // Opens the Footer as the last child of content-page, after container-fluid, so it
            // renders below the inbox block.
            builder.OpenComponent<Footer>(16);
            // Closes Footer with no parameters set.
            builder.CloseComponent();
            // Closes content-page, which was opened at sequence 6. Only the wrapper is still open.
            builder.CloseElement();
            // Closes the outer wrapper. After this the builder is at the component's root level,
            // so anything added next becomes a sibling of the wrapper.
            builder.CloseElement();

            // Sequence 17 keeps rising even though the nesting depth dropped. Sequence numbers
            // follow position in the source, not depth in the tree.
            builder.AddMarkupContent(17, "\r\n\r\n\r\n");
            // Opens Customizer at the root, outside the wrapper div. The component's output
            // therefore has two top-level nodes, the wrapper and this component, with whitespace
            // between them.
            builder.OpenComponent<Customizer>(18);
            // Closes the last open frame. With this call every Open in the method is matched,
            // which the builder requires before the render batch is built.
            builder.CloseComponent();
        }

        /// <summary>
        /// Runs after each render has been applied in the browser. With the interactive server mode
        /// below, it is not called during static prerendering, so the browser is reachable whenever
        /// it runs. Every call is awaited, so a failing import or call throws here and the
        /// remaining steps of that pass do not run.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Guards the setup so it runs once per component instance. Re-renders of this
            // component skip the imports and do not call the setup functions again.
            if (firstRender)
            {
                //load common JS used on this page
                _module0 = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/custom-table.js");
                // Imported after the first module has finished loading, because each import is
                // awaited before the next starts. Both references are stored before any setup
                // function is called.
                _module1 = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/apps-email.js");

                // Called on the runtime, so the name is resolved on the browser's global object,
                // not on either module reference. The call is awaited, so the next function starts
                // only after this one returns or its promise settles. A missing function throws a
                // JSException that skips the three calls after it.
                await JsRuntime.InvokeVoidAsync("loadCustomTable");
                // Runs only after the table setup call has completed. The four setup calls keep
                // this order.
                await JsRuntime.InvokeVoidAsync("loadAppsEmail");
                // Third of the four global calls, also resolved by name on the browser's global
                // scope and awaited before the next.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // Last setup call. It runs only if both imports and the three calls before it
                // completed without throwing.
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// The attribute type behind the render mode annotation on the class. The Attribute suffix
        /// is dropped where it is applied, and it is referenced through the Inbox prefix because it
        /// is nested. Being private and sealed, it is used only by this component.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// Returns the framework's interactive server mode on every read. The component
            /// therefore runs on the server over a live connection, which is what lets
            /// OnAfterRenderAsync reach the browser through the injected runtime.
            /// </summary>
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
