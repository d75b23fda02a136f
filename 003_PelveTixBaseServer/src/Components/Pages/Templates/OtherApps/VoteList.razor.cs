/*
 * Renders a static vote list page with a breadcrumb, a card header and a card body of seven topic
 * rows. The card header holds a search box, two filter drop-downs and an add button. Each topic
 * row has up and down arrow buttons, a score and metadata. BuildRenderTree builds the header
 * controls frame by frame but binds no values and attaches no event handlers, so nothing the user
 * types or selects reaches C#. The topic rows are one raw markup block. OnAfterRenderAsync calls
 * two global JavaScript functions once, in order, after the first interactive render, which the
 * nested interactive server attribute makes possible.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.Authorization;
using static Microsoft.AspNetCore.Components.Web.RenderMode;
using Microsoft.JSInterop;
using System.ComponentModel.DataAnnotations;
namespace PelveTix.Base.Server.Components.Pages.Templates.OtherApps;
/// <summary>
/// Registers this path as a routable page with no route parameters.
/// </summary>
[Route("/blazor/templates/vote-list")]
[VoteList.InteractiveServerRenderModeAttribute]
public class VoteList : ComponentBase
{
    /// <summary>
    /// Sequence numbers run from 0 to 70 in source order and must stay literal constants tied to
    /// each call. The diff pairs frames across renders by these numbers, so numbers produced by a
    /// counter or loop would make it match the wrong frames.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Outer container-fluid div; every other frame in this method nests inside it, and it is
        // the last element closed.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "container-fluid");
        // Breadcrumb child component; Title and SubTitle are passed as strings cast to object and
        // must match PageBreadcrumb's parameter names to be applied.
        __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(2);
        __builder.AddComponentParameter(3, "Title", (object)("Vote List"));
        __builder.AddComponentParameter(4, "SubTitle", (object)("Apps"));
        __builder.CloseComponent();
        // Whitespace-only markup frames like this reproduce the source layout's line breaks and
        // only add text nodes between elements.
        __builder.AddMarkupContent(5, "\r\n\r\n    ");
        // The row, column and card opened here stay open until the end of the method, after the
        // card body markup. The card header opened next closes before that body.
        __builder.OpenElement(6, "div");
        __builder.AddAttribute(7, "class", "row justify-content-center");
        __builder.OpenElement(8, "div");
        __builder.AddAttribute(9, "class", "col-xxl-10");
        __builder.OpenElement(10, "div");
        __builder.AddAttribute(11, "class", "card");
        __builder.OpenElement(12, "div");
        __builder.AddAttribute(13, "class", "card-header border-light justify-content-between");
        // The search input is static markup with no value binding or input handler, so its text is
        // never read by this component.
        __builder.AddMarkupContent(14, @"<div class=""app-search""><input type=""text"" class=""form-control"" placeholder=""Search topics..."">
                        <i data-lucide=""search"" class=""app-search-icon text-muted""></i></div>

                    ");
        // Flex container for the filter label, both selects and the add button; it closes just
        // before the card header does.
        __builder.OpenElement(15, "div");
        __builder.AddAttribute(16, "class", "d-flex align-items-center gap-2");
        __builder.AddMarkupContent(17, @"<span class=""me-2 fw-semibold"">Filter By:</span>

                        
                        ");
        __builder.OpenElement(18, "div");
        __builder.AddAttribute(19, "class", "app-search");
        // A plain select with no binding or change handler; the chosen option stays in the browser
        // and is never seen in C#.
        __builder.OpenElement(20, "select");
        __builder.AddAttribute(21, "class", "form-select form-control my-1 my-md-0");
        // The placeholder option comes first and is marked selected, so it shows until the user
        // picks another.
        __builder.OpenElement(22, "option");
        // AddAttribute with only a name adds a boolean attribute whose value is true, which
        // renders as a bare selected attribute.
        __builder.AddAttribute(23, "selected");
        // AddContent writes a text node, so option labels are HTML-encoded rather than parsed as
        // markup.
        __builder.AddContent(24, "Sort By");
        __builder.CloseElement();
        // Whitespace frames between options only add text nodes inside the select and do not
        // create options.
        __builder.AddMarkupContent(25, "\r\n                                ");
        __builder.OpenElement(26, "option");
        // Each option's value attribute is what the select reports, not its label. Picking Latest
        // gives North America, Popular gives Europe, Low Votes gives Asia and High Votes gives
        // Africa.
        __builder.AddAttribute(27, "value", "North America");
        __builder.AddContent(28, "Latest");
        __builder.CloseElement();
        __builder.AddMarkupContent(29, "\r\n                                ");
        __builder.OpenElement(30, "option");
        __builder.AddAttribute(31, "value", "Europe");
        __builder.AddContent(32, "Popular");
        __builder.CloseElement();
        __builder.AddMarkupContent(33, "\r\n                                ");
        __builder.OpenElement(34, "option");
        __builder.AddAttribute(35, "value", "Asia");
        __builder.AddContent(36, "Low Votes");
        __builder.CloseElement();
        __builder.AddMarkupContent(37, "\r\n                                ");
        __builder.OpenElement(38, "option");
        __builder.AddAttribute(39, "value", "Africa");
        __builder.AddContent(40, "High Votes");
        __builder.CloseElement();
        // Closes the sort select; the next markup frame puts the filter icon after it inside the
        // same wrapper.
        __builder.CloseElement();
        // The data-lucide attribute only names the icon; no code in this class turns it into an
        // image.
        __builder.AddMarkupContent(41, "\r\n                            <i data-lucide=\"list-filter\" class=\"app-search-icon text-muted\"></i>");
        // Closes the first app-search wrapper, leaving the flex container open for the second
        // filter.
        __builder.CloseElement();
        __builder.AddMarkupContent(42, "\r\n\r\n                        \r\n                        ");
        // Second filter wrapper with the same shape as the first: select, options, then an icon
        // frame.
        __builder.OpenElement(43, "div");
        __builder.AddAttribute(44, "class", "app-search");
        __builder.OpenElement(45, "select");
        __builder.AddAttribute(46, "class", "form-select form-control my-1 my-md-0");
        __builder.OpenElement(47, "option");
        __builder.AddAttribute(48, "selected");
        // Under the HTML rule that an option without a value attribute reports its text, this
        // placeholder reports Vote Status. The other four options use values equal to their
        // labels.
        __builder.AddContent(49, "Vote Status");
        __builder.CloseElement();
        __builder.AddMarkupContent(50, "\r\n                                ");
        __builder.OpenElement(51, "option");
        __builder.AddAttribute(52, "value", "Voted");
        __builder.AddContent(53, "Voted");
        __builder.CloseElement();
        __builder.AddMarkupContent(54, "\r\n                                ");
        __builder.OpenElement(55, "option");
        __builder.AddAttribute(56, "value", "Not Voted");
        __builder.AddContent(57, "Not Voted");
        __builder.CloseElement();
        __builder.AddMarkupContent(58, "\r\n                                ");
        __builder.OpenElement(59, "option");
        __builder.AddAttribute(60, "value", "Pending");
        __builder.AddContent(61, "Pending");
        __builder.CloseElement();
        __builder.AddMarkupContent(62, "\r\n                                ");
        __builder.OpenElement(63, "option");
        __builder.AddAttribute(64, "value", "Disqualified");
        __builder.AddContent(65, "Disqualified");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(66, "\r\n                            <i data-lucide=\"check-circle\" class=\"app-search-icon text-muted\"></i>");
        // Closes the status filter's wrapper; the select closed just before it, so only the flex
        // container and card header remain open inside the card.
        __builder.CloseElement();
        __builder.AddMarkupContent(67, "\r\n\r\n                        ");
        // No form encloses this submit button within this component's tree and no click handler is
        // attached, so clicking it triggers nothing in C#.
        __builder.AddMarkupContent(68, "<button type=\"submit\" class=\"btn btn-success\">Add New Topics</button>");
        // Closes the flex filter container; the next line closes the card header, leaving row,
        // column and card open for the body.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(69, "\r\n\r\n                ");
        // The card body is one unencoded markup string with seven topic rows. Each row shows a
        // score between arrow buttons, then author, date, tag, comments, time left, vote total and
        // a status badge, all as fixed text with no calculation linking score and vote total. The
        // arrows are type button with no handlers. Only the last row lacks border-bottom, so no
        // dashed divider follows it. Two rows add a check icon with Bootstrap tooltip attributes,
        // which need script initialization this class does not perform.
        __builder.AddMarkupContent(70, @"<div class=""card-body p-0""><div class=""border-bottom border-dashed px-4 py-3""><div class=""d-flex gap-4 align-items-center""><div><div class=""vstack gap-1 text-center""><div><button type=""button"" class=""btn p-0 btn-link""><i class=""ti ti-chevron-up fs-xxl""></i></button></div>
                                    <h5 class=""fw-bold m-0 fs-lg"">35</h5>
                                    <div><button type=""button"" class=""btn p-0 btn-link""><i class=""ti ti-chevron-down fs-xxl""></i></button></div></div></div>

                            
                            <div class=""flex-grow-1""><h4 class=""fs-md mb-1""><a href=""#!"" class=""link-reset"">Should remote work be a permanent option for all
                                        employees?</a></h4>

                                
                                <p class=""text-muted mb-2"">
                                    Remote work has seen a massive rise in popularity since 2020. This vote explores
                                    whether it should remain a flexible option moving forward.
                                </p>

                                
                                <p class=""d-flex flex-wrap gap-3 text-muted mb-1 align-items-center fs-base""><span class=""d-flex align-items-center gap-1""><img src=""/base/inspinia-blazor/images/users/user-7.jpg"" alt=""avatar-7"" class=""img-fluid avatar-xs rounded-circle"">
                                        <a href=""#!"" class=""link-reset fw-semibold"">Emily Parker</a></span>
                                    <span><i class=""ti ti-calendar""></i> Posted on: Jan 12, 2025</span>
                                    <span class=""d-flex align-items-center gap-1""><i class=""ti ti-tag""></i> <span class=""badge bg-light text-primary"">Workplace</span></span>
                                    <span><i class=""ti ti-message-circle""></i> <a href=""#!"" class=""link-reset"">Comments: 89</a></span>
                                    <span><i class=""ti ti-clock""></i> Ends in: 5 days</span>
                                    <span><i class=""ti ti-users""></i> Votes: 1,284</span>
                                    <span class=""d-flex align-items-center gap-1""><i class=""ti ti-lock""></i> <span class=""badge text-bg-warning"">Closed</span></span></p></div></div></div>

                    <div class=""border-bottom border-dashed px-4 py-3""><div class=""d-flex gap-4 align-items-center""><div><div class=""vstack gap-1 text-center""><div><button type=""button"" class=""btn p-0 btn-link text-danger""><i class=""ti ti-chevron-up fs-xxl""></i></button></div>
                                    <h5 class=""fw-bold m-0 fs-lg"">52</h5>
                                    <div><button type=""button"" class=""btn p-0 btn-link""><i class=""ti ti-chevron-down fs-xxl""></i></button></div></div></div>
                            <div class=""flex-grow-1""><h4 class=""fs-md mb-1""><a href=""#!"" class=""link-reset"">Should companies implement a 4-day workweek?</a></h4>
                                <p class=""text-muted mb-2"">
                                    As work-life balance becomes a higher priority, many advocate for a shorter workweek
                                    to improve productivity and employee well-being.
                                </p>
                                <p class=""d-flex flex-wrap gap-3 text-muted mb-1 align-items-center fs-base""><span class=""d-flex align-items-center gap-1""><img src=""/base/inspinia-blazor/images/users/user-4.jpg"" alt=""avatar-4"" class=""img-fluid avatar-xs rounded-circle"">
                                        <a href=""#!"" class=""link-reset fw-semibold"">Daniel Stone</a></span>
                                    <span><i class=""ti ti-calendar""></i> Posted on: Feb 1, 2025</span>
                                    <span class=""d-flex align-items-center gap-1""><i class=""ti ti-tag""></i> <span class=""badge bg-light text-primary"">Productivity</span></span>
                                    <span><i class=""ti ti-message-circle""></i> <a href=""#!"" class=""link-reset"">Comments: 54</a></span>
                                    <span><i class=""ti ti-clock""></i> Ends in: 4 days</span>
                                    <span><i class=""ti ti-users""></i> Votes: 985</span>
                                    <span class=""d-flex align-items-center gap-1""><i class=""ti ti-lock""></i> <span class=""badge text-bg-success"">Open</span></span></p></div>
                            <i class=""ms-auto ti ti-checks fs-36 text-success text-opacity-25"" data-bs-toggle=""tooltip"" data-bs-placement=""top"" data-bs-title=""Thank you for voting""></i></div></div>

                    <div class=""border-bottom border-dashed px-4 py-3""><div class=""d-flex gap-4 align-items-center""><div><div class=""vstack gap-1 text-center""><div><button type=""button"" class=""btn p-0 btn-link""><i class=""ti ti-chevron-up fs-xxl""></i></button></div>
                                    <h5 class=""fw-bold m-0 fs-lg"">78</h5>
                                    <div><button type=""button"" class=""btn p-0 btn-link""><i class=""ti ti-chevron-down fs-xxl""></i></button></div></div></div>
                            <div class=""flex-grow-1""><h4 class=""fs-md mb-1""><a href=""#!"" class=""link-reset"">Should AI be part of everyday business
                                        operations?</a></h4>
                                <p class=""text-muted mb-2"">
                                    As AI becomes more accessible, businesses are debating its integration into daily
                                    operations for tasks like customer support and analysis.
                                </p>
                                <p class=""d-flex flex-wrap gap-3 text-muted mb-1 align-items-center fs-base""><span class=""d-flex align-items-center gap-1""><img src=""/base/inspinia-blazor/images/users/user-8.jpg"" alt=""avatar-8"" class=""img-fluid avatar-xs rounded-circle"">
                                        <a href=""#!"" class=""link-reset fw-semibold"">Liam Torres</a></span>
                                    <span><i class=""ti ti-calendar""></i> Posted on: Mar 3, 2025</span>
                                    <span class=""d-flex align-items-center gap-1""><i class=""ti ti-tag""></i> <span class=""badge bg-light text-primary"">Technology</span></span>
                                    <span><i class=""ti ti-message-circle""></i> <a href=""#!"" class=""link-reset"">Comments: 112</a></span>
                                    <span><i class=""ti ti-clock""></i> Ends in: 2 days</span>
                                    <span><i class=""ti ti-users""></i> Votes: 1,140</span>
                                    <span class=""d-flex align-items-center gap-1""><i class=""ti ti-lock""></i> <span class=""badge text-bg-success"">Open</span></span></p></div></div></div>

                    <div class=""border-bottom border-dashed px-4 py-3""><div class=""d-flex gap-4 align-items-center""><div><div class=""vstack gap-1 text-center""><div><button type=""button"" class=""btn p-0 btn-link""><i class=""ti ti-chevron-up fs-xxl""></i></button></div>
                                    <h5 class=""fw-bold m-0 fs-lg"">21</h5>
                                    <div><button type=""button"" class=""btn p-0 btn-link""><i class=""ti ti-chevron-down fs-xxl""></i></button></div></div></div>
                            <div class=""flex-grow-1""><h4 class=""fs-md mb-1""><a href=""#!"" class=""link-reset"">Should companies go fully remote?</a></h4>
                                <p class=""text-muted mb-2"">
                                    With the success of remote setups, some argue that physical offices are no longer
                                    necessary. Others miss in-person collaboration.
                                </p>
                                <p class=""d-flex flex-wrap gap-3 text-muted mb-1 align-items-center fs-base""><span class=""d-flex align-items-center gap-1""><img src=""/base/inspinia-blazor/images/users/user-6.jpg"" alt=""avatar-6"" class=""img-fluid avatar-xs rounded-circle"">
                                        <a href=""#!"" class=""link-reset fw-semibold"">Sophia Ray</a></span>
                                    <span><i class=""ti ti-calendar""></i> Posted on: Jan 28, 2025</span>
                                    <span class=""d-flex align-items-center gap-1""><i class=""ti ti-tag""></i> <span class=""badge bg-light text-primary"">Remote</span></span>
                                    <span><i class=""ti ti-message-circle""></i> <a href=""#!"" class=""link-reset"">Comments: 40</a></span>
                                    <span><i class=""ti ti-clock""></i> Ends in: 3 days</span>
                                    <span><i class=""ti ti-users""></i> Votes: 800</span>
                                    <span class=""d-flex align-items-center gap-1""><i class=""ti ti-lock""></i> <span class=""badge text-bg-warning"">Closed</span></span></p></div></div></div>

                    <div class=""border-bottom border-dashed px-4 py-3""><div class=""d-flex gap-4 align-items-center""><div><div class=""vstack gap-1 text-center""><div><button type=""button"" class=""btn p-0 btn-link""><i class=""ti ti-chevron-up fs-xxl""></i></button></div>
                                    <h5 class=""fw-bold m-0 fs-lg"">96</h5>
                                    <div><button type=""button"" class=""btn p-0 btn-link""><i class=""ti ti-chevron-down fs-xxl""></i></button></div></div></div>
                            <div class=""flex-grow-1""><h4 class=""fs-md mb-1""><a href=""#!"" class=""link-reset"">Is a degree still essential in tech hiring?</a></h4>
                                <p class=""text-muted mb-2"">
                                    Many argue that skills matter more than formal education in today’s tech industry.
                                    Should degrees still be a hiring requirement?
                                </p>
                                <p class=""d-flex flex-wrap gap-3 text-muted mb-1 align-items-center fs-base""><span class=""d-flex align-items-center gap-1""><img src=""/base/inspinia-blazor/images/users/user-9.jpg"" alt=""avatar-9"" class=""img-fluid avatar-xs rounded-circle"">
                                        <a href=""#!"" class=""link-reset fw-semibold"">Jordan Smith</a></span>
                                    <span><i class=""ti ti-calendar""></i> Posted on: Jan 10, 2025</span>
                                    <span class=""d-flex align-items-center gap-1""><i class=""ti ti-tag""></i> <span class=""badge bg-light text-primary"">Career</span></span>
                                    <span><i class=""ti ti-message-circle""></i> <a href=""#!"" class=""link-reset"">Comments: 87</a></span>
                                    <span><i class=""ti ti-clock""></i> Ends in: 1 day</span>
                                    <span><i class=""ti ti-users""></i> Votes: 1,004</span>
                                    <span class=""d-flex align-items-center gap-1d-flex align-items-center gap-1""><i class=""ti ti-lock""></i> <span class=""badge text-bg-success"">Open</span></span></p></div></div></div>

                    <div class=""border-bottom border-dashed px-4 py-3""><div class=""d-flex gap-4 align-items-center""><div><div class=""vstack gap-1 text-center""><div><button type=""button"" class=""btn p-0 btn-link""><i class=""ti ti-chevron-up fs-xxl""></i></button></div>
                                    <h5 class=""fw-bold m-0 fs-lg"">40</h5>
                                    <div><button type=""button"" class=""btn p-0 btn-link text-danger""><i class=""ti ti-chevron-down fs-xxl""></i></button></div></div></div>
                            <div class=""flex-grow-1""><h4 class=""fs-md mb-1""><a href=""#!"" class=""link-reset"">Should meetings be reduced to increase
                                        efficiency?</a></h4>
                                <p class=""text-muted mb-2"">
                                    Teams spend hours in meetings weekly. Is cutting down on them the secret to improved
                                    focus and output?
                                </p>
                                <p class=""d-flex flex-wrap gap-3 text-muted mb-1 align-items-center fs-base""><span class=""d-flex align-items-center gap-1""><img src=""/base/inspinia-blazor/images/users/user-10.jpg"" alt=""avatar-10"" class=""img-fluid avatar-xs rounded-circle"">
                                        <a href=""#!"" class=""link-reset fw-semibold"">Rachel Lee</a></span>
                                    <span><i class=""ti ti-calendar""></i> Posted on: Feb 5, 2025</span>
                                    <span class=""d-flex align-items-center gap-1""><i class=""ti ti-tag""></i> <span class=""badge bg-light text-primary"">Efficiency</span></span>
                                    <span><i class=""ti ti-message-circle""></i> <a href=""#!"" class=""link-reset"">Comments: 33</a></span>
                                    <span><i class=""ti ti-clock""></i> Ends in: 6 days</span>
                                    <span><i class=""ti ti-users""></i> Votes: 728</span>
                                    <span class=""d-flex align-items-center gap-1""><i class=""ti ti-lock""></i> <span class=""badge text-bg-info"">Ending Soon</span></span></p></div>
                            <i class=""ms-auto ti ti-checks fs-36 text-success text-opacity-25"" data-bs-toggle=""tooltip"" data-bs-placement=""top"" data-bs-title=""Thank you for voting""></i></div></div>

                    <div class=""px-4 py-3""><div class=""d-flex gap-4 align-items-center""><div><div class=""vstack gap-1 text-center""><div><button type=""button"" class=""btn p-0 btn-link""><i class=""ti ti-chevron-up fs-xxl""></i></button></div>
                                    <h5 class=""fw-bold m-0 fs-lg"">65</h5>
                                    <div><button type=""button"" class=""btn p-0 btn-link""><i class=""ti ti-chevron-down fs-xxl""></i></button></div></div></div>
                            <div class=""flex-grow-1""><h4 class=""fs-md mb-1""><a href=""#!"" class=""link-reset"">Is hybrid work the best model moving forward?</a></h4>
                                <p class=""text-muted mb-2"">
                                    Hybrid setups offer flexibility and collaboration—but do they satisfy everyone?
                                    Let’s vote on the future of work.
                                </p>
                                <p class=""d-flex flex-wrap gap-3 text-muted mb-1 align-items-center fs-base""><span class=""d-flex align-items-center gap-1""><img src=""/base/inspinia-blazor/images/users/user-3.jpg"" alt=""avatar-3"" class=""img-fluid avatar-xs rounded-circle"">
                                        <a href=""#!"" class=""link-reset fw-semibold"">Harvey Nash</a></span>
                                    <span><i class=""ti ti-calendar""></i> Posted on: Jan 18, 2025</span>
                                    <span class=""d-flex align-items-center gap-1""><i class=""ti ti-tag""></i> <span class=""badge bg-light text-primary"">Hybrid</span></span>
                                    <span><i class=""ti ti-message-circle""></i> <a href=""#!"" class=""link-reset"">Comments: 61</a></span>
                                    <span><i class=""ti ti-clock""></i> Ends in: 2 days</span>
                                    <span><i class=""ti ti-users""></i> Votes: 887</span>
                                    <span class=""d-flex align-items-center gap-1""><i class=""ti ti-lock""></i> <span class=""badge text-bg-warning"">Closed</span></span></p></div></div></div></div>");
        // Closes the card, then the column, row and outer container, in reverse order of opening;
        // an unmatched close would leave the render tree invalid.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
    }
    #region From OnAfterRenderAsync
    /// <summary>
    /// Runs after every render, but the firstRender check limits the script calls to the first.
    /// After-render hooks do not run during prerendering, when interop calls would throw.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // loadConfig is awaited before loadApps is invoked; a JavaScript error in either
            // surfaces as an exception from this method and skips any call still pending.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
    #endregion
    #region Additional Property
    /// <summary>
    /// Set by the framework's property injection before lifecycle methods run, replacing the null
    /// initializer.
    /// </summary>
    [Inject] private IJSRuntime JsRuntime { get; set; } = null;
    #endregion

    /// <summary>
    /// Private attribute subclass applied only to VoteList itself to mark its render mode.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Returns the InteractiveServer value imported through the static RenderMode using; this
        /// override is what the render mode attribute contributes.
        /// </summary>
        public override IComponentRenderMode Mode => InteractiveServer;
    }
}
