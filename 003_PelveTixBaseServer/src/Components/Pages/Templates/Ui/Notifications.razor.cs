/*
 * Renders a static page that demonstrates toast notifications: a breadcrumb, an intro card, and
 * two columns of example cards, most of which pair an escaped code sample with a live rendering of
 * the same markup. BuildRenderTree builds the layout frames by hand and inserts large prebuilt
 * HTML constants into them. Only the placement select's options are generated, from the
 * ToastPlacements table. The component runs in interactive server mode, and on its first render
 * OnAfterRenderAsync imports a script module and then calls three global script functions one
 * after another. Nothing that rendering reads changes after construction, so every render produces
 * the same tree.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Ui;

/// <summary>
/// Makes the component a routable page at this root-relative path. The template has no parameter
/// segments, so nothing from the address flows into the component.
/// </summary>
[Route("/blazor/templates/ui-notifications")]
[Notifications.InteractiveServerRenderMode]
public class Notifications : ComponentBase
{
    /// <summary>
    /// Dependency injection fills this before any lifecycle method runs, so it is ready by the time
    /// OnAfterRenderAsync uses it. It is the only path from this component to browser script.
    /// </summary>
    [Inject] IJSRuntime JsRuntime { get; set; }
    /// <summary>
    /// Holds the module reference that the first-render import resolves to. It is assigned once and
    /// then kept for the component's lifetime.
    /// </summary>
    IJSObjectReference _module;

    /// <summary>
    /// Pairs each option value with its visible label. A value is a space-separated set of
    /// Bootstrap position utility classes. For example, "top-0 start-50 translate-middle-x" pins
    /// the element to the top edge, moves its left edge to the middle, then shifts it back by half
    /// its width so it is centered horizontally. The nine entries run top, middle, bottom by left,
    /// center, right. The escaped sample in PlacementSelectHeaderMarkup lists the same pairs by
    /// hand, so a change here must be copied there for the sample to match the live select.
    /// </summary>
    private static readonly (string Value, string Label)[] ToastPlacements =
    {
        ("top-0 start-0", "Top left"),
        ("top-0 start-50 translate-middle-x", "Top center"),
        ("top-0 end-0", "Top right"),
        ("top-50 start-0 translate-middle-y", "Middle left"),
        ("top-50 start-50 translate-middle", "Middle center"),
        ("top-50 end-0 translate-middle-y", "Middle right"),
        ("bottom-0 start-0", "Bottom left"),
        ("bottom-0 start-50 translate-middle-x", "Bottom center"),
        ("bottom-0 end-0", "Bottom right"),
    };

    /// <summary>
    /// Emits frames in document order, tagging each with a hard-coded sequence number that the
    /// diffing algorithm uses to match frames across renders. Numbers must stay unique and
    /// increasing in source order when frames are added. Structure comes from
    /// OpenElement/CloseElement pairs. The constants are dropped in as single raw markup frames, so
    /// each one has to be a balanced fragment that fits the element open at that point.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The first container holds only the breadcrumb and is closed right after it, so the
        // breadcrumb sits in its own block above the content grid.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");
        // Parameters are passed by name. Each name must match a public parameter property on
        // PageBreadcrumb, or the renderer throws when it applies parameters, unless that component
        // captures unmatched values.
        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Notifications");
        builder.AddComponentParameter(4, "SubTitle", "UI");
        // Must pair with OpenComponent before the enclosing div is closed; otherwise the div would
        // be treated as a child of the component.
        builder.CloseComponent();
        builder.CloseElement();

        // The second container wraps the whole content grid and stays open until the end of the
        // method, with the row nested inside it.
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "container-xl");
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "row");
        // IntroMarkup is a full col-12 column. It takes the row's first line on its own, and the
        // col-lg-6 columns that follow wrap beneath it.
        builder.AddMarkupContent(9, IntroMarkup);

        // Opens the first half-width column. It stays open across the two constant cards and the
        // builder-made placement card that follow.
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "col-lg-6");
        // AddMarkupContent inserts the string as HTML without encoding, so tags in the constants
        // become real elements. The &lt; entities in their code samples become visible text.
        builder.AddMarkupContent(12, BasicCardMarkup);
        builder.AddMarkupContent(13, PlacementCardMarkup);

        // This card is assembled piece by piece because its select options come from
        // ToastPlacements. Its header, intro text and preview are still constants.
        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "card");
        // Supplies both the card-header and the code-body as direct children of this card div, so
        // they appear before the card-body opened next.
        builder.AddMarkupContent(16, PlacementSelectHeaderMarkup);
        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "card-body");
        builder.AddMarkupContent(19, PlacementSelectIntroMarkup);
        // The form has no submit button and no handler in this class. It only groups the label and
        // select.
        builder.OpenElement(20, "form");
        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "mb-3");
        // The label's for attribute names the select's id set just below. Renaming one without the
        // other breaks the link between them.
        builder.AddMarkupContent(23, "<label for=\"selectToastPlacement\">Toast placement</label>");
        builder.OpenElement(24, "select");
        builder.AddAttribute(25, "class", "form-select mt-2");
        builder.AddAttribute(26, "id", "selectToastPlacement");
        builder.OpenElement(27, "option");
        // AddAttribute with only a name adds a boolean attribute set to true, which renders as a
        // bare attribute. For value this means an empty value, so picking the placeholder yields
        // "" instead of a class set.
        builder.AddAttribute(28, "value");
        // The bare selected attribute makes the placeholder the option shown when the page first
        // loads.
        builder.AddAttribute(29, "selected");
        builder.AddContent(30, "Select a position...");
        builder.CloseElement();
        // Each iteration reuses sequence numbers 31 to 33, which is the normal pattern for loops.
        // Without keys, the diff matches options by position, and because the table is static
        // readonly, re-renders produce identical options. For example, nine entries plus the
        // placeholder give ten options, and the last one is labeled "Bottom right" with the value
        // "bottom-0 end-0".
        foreach (var (value, label) in ToastPlacements)
        {
            builder.OpenElement(31, "option");
            // The class list is written as a single attribute value, spaces included. The select
            // is not bound to a field and no change handler is attached in this class, so its id
            // is the only hook for reading the choice.
            builder.AddAttribute(32, "value", value);
            builder.AddContent(33, label);
            builder.CloseElement();
        }
        builder.CloseElement(); // select
        builder.CloseElement(); // mb-3
        builder.CloseElement(); // form
        // Added after the form closes but still inside card-body, so the preview box sits below
        // the select. Its toastPlacement container is position-absolute inside a position-relative
        // box, so placement classes from the table on that container would move it within the box.
        builder.AddMarkupContent(34, PlacementPreviewMarkup);
        builder.CloseElement(); // card-body
        builder.CloseElement(); // card
        builder.CloseElement(); // col-lg-6

        // SecondColumnMarkup is a complete col-lg-6 column with its own closing tags. It is added
        // after the first column has been closed, so the two columns are siblings in the row: side
        // by side at large widths and stacked on narrow ones.
        builder.AddMarkupContent(35, SecondColumnMarkup);
        // At this point every OpenElement from the second container onward has had its matching
        // CloseElement. An extra or missing close would change which element the following frames
        // nest under.
        builder.CloseElement(); // row
        builder.CloseElement(); // container-xl
    }

    /// <summary>
    /// Runs after the browser DOM has been updated, so the page elements exist when script touches
    /// them. During prerendering it is not called, and script interop only works once the
    /// interactive circuit is live.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // firstRender is true only on the first call for each component instance, so the import
        // and the three calls run once per instance, not on later re-renders.
        if (firstRender)
        {
            // Calls the browser's dynamic import with a root-relative module path. The await
            // finishes after the module has loaded and run its top-level code, so anything that
            // code defines exists before the calls below.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/ui-notifications.js");
            // These calls go through JsRuntime, not _module, so the names are looked up in the
            // global scope. Each await finishes before the next call starts, which keeps the order
            // notifications, config, apps. If one call throws, for instance a JSException when a
            // name is not found, the remaining calls are skipped and the exception surfaces from
            // this lifecycle method.
            await JsRuntime.InvokeVoidAsync("loadNotifications");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// A private nested subclass of the abstract RenderModeAttribute. The class is decorated with
    /// it as Notifications.InteractiveServerRenderMode, with the Attribute suffix dropped, and
    /// nesting keeps it scoped to this component.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// InteractiveServer runs the component on the server over a circuit, and UI events and
        /// script interop round-trip through it. In its default form it also prerenders the page
        /// first.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }

    /// <summary>
    /// A complete col-12 column holding one card. Its link opens in a new tab because of target
    /// _blank.
    /// </summary>
    private const string IntroMarkup = @"<div class=""col-12""><div class=""card""><div class=""card-header""><h4 class=""card-title"">Bootstrap Toasts</h4></div>

                <div class=""card-body""><p class=""text-muted mb-2"">
                        Push notifications to your visitors with a toast, a lightweight and easily customizable alert
                        message.
                    </p>

                    <a class=""btn btn-link p-0 fw-semibold"" href=""https://getbootstrap.com/docs/5.3/components/toasts/"" target=""_blank"">
                        Toasts on Bootstrap
                        <i class=""ti ti-chevron-right ms-1""></i></a></div></div></div>";

    /// <summary>
    /// A whole card: a header with toggle and code icons whose data-action attributes and "#!"
    /// links carry no handler here, a code-body with the escaped sample in pre/code, and a
    /// card-body with the live toast. The sample and the live markup are duplicated by hand, so an
    /// edit to one should be made to the other. The image path is root-relative.
    /// </summary>
    private const string BasicCardMarkup = @"<div class=""card""><div class=""card-header""><div class=""flex-grow-1""><h4 class=""card-title"">Basic</h4></div>
                    <div class=""card-action""><a href=""#!"" class=""card-action-item"" data-action=""card-toggle""><i class=""ti ti-chevron-up""></i></a>
                        <a href=""#!"" class=""card-action-item"" data-action=""code-collapse""><i class=""ti ti-code""></i></a></div></div>

                <div class=""code-body""><pre><code class=""language-markup"">
                                        &lt;!-- Basic --&gt;
                                        &lt;div class=&quot;toast fade show&quot; role=&quot;alert&quot; aria-live=&quot;assertive&quot; aria-atomic=&quot;true&quot;&gt;
                                            &lt;div class=&quot;toast-header&quot;&gt;
                                                &lt;img src=&quot;/base/inspinia-blazor/images/logo-sm.png&quot; alt=&quot;brand-logo&quot; height=&quot;16&quot; class=&quot;me-1&quot; /&gt;
                                                &lt;strong class=&quot;me-auto text-body&quot;&gt;INSPINIA&lt;/strong&gt;
                                                &lt;small&gt;11 mins ago&lt;/small&gt;
                                                &lt;button type=&quot;button&quot; class=&quot;ms-2 btn-close&quot; data-bs-dismiss=&quot;toast&quot; aria-label=&quot;Close&quot;&gt;&lt;/button&gt;
                                            &lt;/div&gt;
                                            &lt;div class=&quot;toast-body&quot;&gt;
                                                Hello, world! This is a toast message.
                                            &lt;/div&gt;
                                        &lt;/div&gt;
                                    </code></pre></div> 

                <div class=""card-body""><p class=""text-muted"">Toasts are as flexible as you need and
                        have very little required markup. At a minimum, we
                        require a single element to contain your “toasted” content and
                        strongly encourage a dismiss button.</p>
                    <div class=""p-3""><div class=""toast fade show"" role=""alert"" aria-live=""assertive"" aria-atomic=""true""><div class=""toast-header""><img src=""/base/inspinia-blazor/images/logo-sm.png"" alt=""brand-logo"" height=""16"" class=""me-1"">
                                <strong class=""me-auto text-body"">INSPINIA</strong>
                                <small>11 mins ago</small>
                                <button type=""button"" class=""ms-2 btn-close"" data-bs-dismiss=""toast"" aria-label=""Close""></button></div>
                            <div class=""toast-body"">
                                Hello, world! This is a toast message.
                            </div></div></div></div></div>";

    /// <summary>
    /// Same layout as BasicCardMarkup. The live toast sits in a flex box with a fixed minimum
    /// height that centers it both ways. The escaped sample shows only the toast, not that wrapper.
    /// </summary>
    private const string PlacementCardMarkup = @"<div class=""card""><div class=""card-header""><div class=""flex-grow-1""><h4 class=""card-title"">Placement</h4></div>
                    <div class=""card-action""><a href=""#!"" class=""card-action-item"" data-action=""card-toggle""><i class=""ti ti-chevron-up""></i></a>
                        <a href=""#!"" class=""card-action-item"" data-action=""code-collapse""><i class=""ti ti-code""></i></a></div></div>

                <div class=""code-body""><pre><code class=""language-markup"">
                                        &lt;!-- Then put toasts within --&gt;
                                        &lt;div class=&quot;toast fade show&quot; role=&quot;alert&quot; aria-live=&quot;assertive&quot; aria-atomic=&quot;true&quot; data-bs-toggle=&quot;toast&quot;&gt;
                                            &lt;div class=&quot;toast-header&quot;&gt;
                                                &lt;img src=&quot;/base/inspinia-blazor/images/logo-sm.png&quot; alt=&quot;brand-logo&quot; height=&quot;16&quot; class=&quot;me-1&quot; /&gt;
                                                &lt;strong class=&quot;me-auto text-body&quot;&gt;INSPINIA&lt;/strong&gt;
                                                &lt;small&gt;11 mins ago&lt;/small&gt;
                                                &lt;button type=&quot;button&quot; class=&quot;ms-2 btn-close&quot; data-bs-dismiss=&quot;toast&quot; aria-label=&quot;Close&quot;&gt;&lt;/button&gt;
                                            &lt;/div&gt;
                                            &lt;div class=&quot;toast-body&quot;&gt;
                                                Hello, world! This is a toast message.
                                            &lt;/div&gt;
                                        &lt;/div&gt;
                                    </code></pre></div> 

                <div class=""card-body""><p class=""text-muted"">Place toasts with custom CSS as you
                        need them. The top right is often used for
                        notifications, as is the top middle. If you’re only ever going
                        to show one toast at a time, put the positioning
                        styles right on the <code>.toast</code>.</p>
                    <div class=""p-3""><div aria-live=""polite"" aria-atomic=""true"" class=""d-flex justify-content-center align-items-center"" style=""min-height: 200px;""><div class=""toast fade show"" role=""alert"" aria-live=""assertive"" aria-atomic=""true"" data-bs-toggle=""toast""><div class=""toast-header""><img src=""/base/inspinia-blazor/images/logo-sm.png"" alt=""brand-logo"" height=""16"" class=""me-1"">
                                    <strong class=""me-auto text-body"">INSPINIA</strong>
                                    <small>11 mins ago</small>
                                    <button type=""button"" class=""ms-2 btn-close"" data-bs-dismiss=""toast"" aria-label=""Close""></button></div>
                                <div class=""toast-body"">
                                    Hello, world! This is a toast message.
                                </div></div></div></div></div></div>";

    /// <summary>
    /// Provides only the header and the code-body of the builder-made placement card. It does not
    /// open or close the card, which the builder does. The escaped option list copies
    /// ToastPlacements by hand and wraps some labels across lines inside the sample text.
    /// </summary>
    private const string PlacementSelectHeaderMarkup = @"<div class=""card-header""><div class=""flex-grow-1""><h4 class=""card-title"">Placement</h4></div>
                    <div class=""card-action""><a href=""#!"" class=""card-action-item"" data-action=""card-toggle""><i class=""ti ti-chevron-up""></i></a>
                        <a href=""#!"" class=""card-action-item"" data-action=""code-collapse""><i class=""ti ti-code""></i></a></div></div>

                <div class=""code-body""><pre><code class=""language-markup"">
                                        &lt;label for=&quot;selectToastPlacement&quot;&gt;Toast placement&lt;/label&gt;
                                        &lt;select class=&quot;form-select mt-2&quot; id=&quot;selectToastPlacement&quot;&gt;
                                            &lt;option value=&quot;&quot; selected&gt;Select a position...&lt;/option&gt;
                                            &lt;option value=&quot;top-0 start-0&quot;&gt;Top left&lt;/option&gt;
                                            &lt;option value=&quot;top-0 start-50 translate-middle-x&quot;&gt;Top center
                                            &lt;/option&gt;
                                            &lt;option value=&quot;top-0 end-0&quot;&gt;Top right&lt;/option&gt;
                                            &lt;option value=&quot;top-50 start-0 translate-middle-y&quot;&gt;Middle left
                                            &lt;/option&gt;
                                            &lt;option value=&quot;top-50 start-50 translate-middle&quot;&gt;Middle center
                                            &lt;/option&gt;
                                            &lt;option value=&quot;top-50 end-0 translate-middle-y&quot;&gt;Middle right
                                            &lt;/option&gt;
                                            &lt;option value=&quot;bottom-0 start-0&quot;&gt;Bottom left&lt;/option&gt;
                                            &lt;option value=&quot;bottom-0 start-50 translate-middle-x&quot;&gt;Bottom
                                                center&lt;/option&gt;
                                            &lt;option value=&quot;bottom-0 end-0&quot;&gt;Bottom right&lt;/option&gt;
                                        &lt;/select&gt;
                                        
                                        &lt;div aria-live=&quot;polite&quot; aria-atomic=&quot;true&quot; class=&quot;bg-light position-relative bd-example-toasts&quot; style=&quot;min-height:294px&quot;&gt;
                                            &lt;div class=&quot;toast-container position-absolute p-3&quot; id=&quot;toastPlacement&quot;&gt;
                                                &lt;div class=&quot;toast show&quot;&gt;
                                                    &lt;div class=&quot;toast-header&quot;&gt;
                                                        &lt;img src=&quot;/base/inspinia-blazor/images/logo-sm.png&quot; alt=&quot;brand-logo&quot; height=&quot;16&quot; class=&quot;me-1&quot; /&gt;
                                                        &lt;strong class=&quot;me-auto text-body&quot;&gt;INSPINIA&lt;/strong&gt;
                                                        &lt;small&gt;11 mins ago&lt;/small&gt;
                                                    &lt;/div&gt;
                                                    &lt;div class=&quot;toast-body&quot;&gt;
                                                        Hello, world! This is a toast message.
                                                    &lt;/div&gt;
                                                &lt;/div&gt;
                                            &lt;/div&gt;
                                        &lt;/div&gt;
                                    </code></pre></div>";

    /// <summary>
    /// Becomes the first child of the builder-made card-body, above the form.
    /// </summary>
    private const string PlacementSelectIntroMarkup = @"<p class=""text-muted"">Place toasts with custom CSS as you need them. The top
                        right is often used for notifications, as is the top middle. If you’re only ever
                        going to show one toast at a time, put the positioning styles right on the
                        <code>.toast</code>.
                    </p>";

    /// <summary>
    /// A balanced fragment that opens and closes its own wrapper. The toast has show but no fade,
    /// so it is visible with no transition, and it has no close button. Its toastPlacement id
    /// should appear on only one element of the page. The same id in the header sample is escaped
    /// text, not an element.
    /// </summary>
    private const string PlacementPreviewMarkup = @"<div aria-live=""polite"" aria-atomic=""true"" class=""bg-light position-relative bd-example-toasts"" style=""min-height:294px""><div class=""toast-container position-absolute p-3"" id=""toastPlacement""><div class=""toast show""><div class=""toast-header""><img src=""/base/inspinia-blazor/images/logo-sm.png"" alt=""brand-logo"" height=""16"" class=""me-1"">
                                    <strong class=""me-auto text-body"">INSPINIA</strong>
                                    <small>11 mins ago</small></div>
                                <div class=""toast-body"">
                                    Hello, world! This is a toast message.
                                </div></div></div></div>";

    /// <summary>
    /// A full col-lg-6 column with four cards: Live Toast, Translucent, Stacking and Custom
    /// content, each with an escaped sample above its live markup. The live toast has class toast
    /// without show, so it stays hidden until something calls Bootstrap's show on liveToast. No
    /// code in this class does that. Its container is position-fixed top-0 end-0, which pins it to
    /// the top right of the viewport. The stacking demo places an absolutely positioned container
    /// holding two toasts at the top right of a relative box.
    /// </summary>
    private const string SecondColumnMarkup = @"<div class=""col-lg-6""><div class=""card""><div class=""card-header""><div class=""flex-grow-1""><h4 class=""card-title"">Live Toast</h4></div>
                    <div class=""card-action""><a href=""#!"" class=""card-action-item"" data-action=""card-toggle""><i class=""ti ti-chevron-up""></i></a>
                        <a href=""#!"" class=""card-action-item"" data-action=""code-collapse""><i class=""ti ti-code""></i></a></div></div>

                <div class=""code-body""><pre><code class=""language-markup"">
                                        &lt;button type=&quot;button&quot; class=&quot;btn btn-primary&quot; id=&quot;liveToastBtn&quot;&gt;Show live toast&lt;/button&gt;

                                        &lt;div class=&quot;toast-container position-fixed top-0 end-0 p-3&quot;&gt;
                                            &lt;div id=&quot;liveToast&quot; class=&quot;toast&quot; role=&quot;alert&quot; aria-live=&quot;assertive&quot; aria-atomic=&quot;true&quot;&gt;
                                                &lt;div class=&quot;toast-header&quot;&gt;
                                                    &lt;img src=&quot;/base/inspinia-blazor/images/logo-sm.png&quot; alt=&quot;brand-logo&quot; height=&quot;16&quot; class=&quot;me-1&quot; /&gt;
                                                    &lt;strong class=&quot;me-auto text-body&quot;&gt;INSPINIA&lt;/strong&gt;
                                                    &lt;small&gt;11 mins ago&lt;/small&gt;
                                                    &lt;button type=&quot;button&quot; class=&quot;btn-close&quot; data-bs-dismiss=&quot;toast&quot; aria-label=&quot;Close&quot;&gt;&lt;/button&gt;
                                                &lt;/div&gt;
                                                &lt;div class=&quot;toast-body&quot;&gt;
                                                    Hello, world! This is a toast message.
                                                &lt;/div&gt;
                                            &lt;/div&gt;
                                        &lt;/div&gt;
                                    </code></pre></div> 

                <div class=""card-body""><p class=""text-muted"">Click the button below to show a toast (positioned with our utilities in the
                        Toop Right corner)
                        that has been hidden by default.
                    </p>

                    <button type=""button"" class=""btn btn-primary"" id=""liveToastBtn"">Show live toast</button>

                    <div class=""toast-container position-fixed top-0 end-0 p-3""><div id=""liveToast"" class=""toast"" role=""alert"" aria-live=""assertive"" aria-atomic=""true""><div class=""toast-header""><img src=""/base/inspinia-blazor/images/logo-sm.png"" alt=""brand-logo"" height=""16"" class=""me-1"">
                                <strong class=""me-auto text-body"">INSPINIA</strong>
                                <small>11 mins ago</small>
                                <button type=""button"" class=""btn-close"" data-bs-dismiss=""toast"" aria-label=""Close""></button></div>
                            <div class=""toast-body"">
                                Hello, world! This is a toast message.
                            </div></div></div></div></div> 

            <div class=""card""><div class=""card-header""><div class=""flex-grow-1""><h4 class=""card-title"">Translucent</h4></div>
                    <div class=""card-action""><a href=""#!"" class=""card-action-item"" data-action=""card-toggle""><i class=""ti ti-chevron-up""></i></a>
                        <a href=""#!"" class=""card-action-item"" data-action=""code-collapse""><i class=""ti ti-code""></i></a></div></div>

                <div class=""code-body""><pre><code class=""language-markup"">
                                        &lt;!-- Translucent --&gt;
                                        &lt;div class=&quot;toast fade show&quot; role=&quot;alert&quot; aria-live=&quot;assertive&quot; aria-atomic=&quot;true&quot;&gt;
                                            &lt;div class=&quot;toast-header&quot;&gt;
                                                &lt;img src=&quot;/base/inspinia-blazor/images/logo-sm.png&quot; alt=&quot;brand-logo&quot; height=&quot;16&quot; class=&quot;me-1&quot; /&gt;
                                                &lt;strong class=&quot;me-auto text-body&quot;&gt;INSPINIA&lt;/strong&gt;
                                                &lt;small&gt;11 mins ago&lt;/small&gt;
                                                &lt;button type=&quot;button&quot; class=&quot;ms-2 btn-close&quot; data-bs-dismiss=&quot;toast&quot; aria-label=&quot;Close&quot;&gt;&lt;/button&gt;
                                            &lt;/div&gt;
                                            &lt;div class=&quot;toast-body&quot;&gt;
                                                Hello, world! This is a toast message.
                                            &lt;/div&gt;
                                        &lt;/div&gt;
                                    </code></pre></div> 

                <div class=""card-body""><p class=""text-muted"">Toasts are slightly translucent, too,
                        so they blend over whatever they might appear over.
                        For browsers that support the backdrop-filter CSS property,
                        we’ll also attempt to blur the elements under a toast.</p>

                    <div class=""p-3 bg-light bg-opacity-50""><div class=""toast fade show"" role=""alert"" aria-live=""assertive"" aria-atomic=""true""><div class=""toast-header""><img src=""/base/inspinia-blazor/images/logo-sm.png"" alt=""brand-logo"" height=""16"" class=""me-1"">
                                <strong class=""me-auto text-body"">INSPINIA</strong>
                                <small>11 mins ago</small>
                                <button type=""button"" class=""ms-2 btn-close"" data-bs-dismiss=""toast"" aria-label=""Close""></button></div>
                            <div class=""toast-body"">
                                Hello, world! This is a toast message.
                            </div></div></div></div></div> 

            <div class=""card""><div class=""card-header""><div class=""flex-grow-1""><h4 class=""card-title"">Stacking</h4></div>
                    <div class=""card-action""><a href=""#!"" class=""card-action-item"" data-action=""card-toggle""><i class=""ti ti-chevron-up""></i></a>
                        <a href=""#!"" class=""card-action-item"" data-action=""code-collapse""><i class=""ti ti-code""></i></a></div></div>

                <div class=""code-body""><pre><code class=""language-markup"">
                                        &lt;div aria-live=&quot;polite&quot; aria-atomic=&quot;true&quot; style=&quot;position: relative; min-height: 200px;&quot;&gt;
                                            &lt;!-- Position it --&gt;
                                            &lt;div class=&quot;toast-container&quot; style=&quot;position: absolute; top: 0; right: 0;&quot;&gt;

                                                &lt;!-- Then put toasts within --&gt;
                                                &lt;div class=&quot;toast fade show&quot; role=&quot;alert&quot; aria-live=&quot;assertive&quot; aria-atomic=&quot;true&quot;&gt;
                                                    &lt;div class=&quot;toast-header&quot;&gt;
                                                        &lt;img src=&quot;/base/inspinia-blazor/images/logo-sm.png&quot; alt=&quot;brand-logo&quot; height=&quot;16&quot; class=&quot;me-1&quot; /&gt;
                                                        &lt;strong class=&quot;me-auto text-body&quot;&gt;INSPINIA&lt;/strong&gt;
                                                        &lt;small class=&quot;text-muted&quot;&gt;just now&lt;/small&gt;
                                                        &lt;button type=&quot;button&quot; class=&quot;ms-2 btn-close&quot; data-bs-dismiss=&quot;toast&quot; aria-label=&quot;Close&quot;&gt;&lt;/button&gt;
                                                    &lt;/div&gt;
                                                    &lt;div class=&quot;toast-body&quot;&gt;
                                                        See? Just like this.
                                                    &lt;/div&gt;
                                                &lt;/div&gt;
                                                &lt;!--end toast--&gt;

                                                &lt;div class=&quot;toast fade show&quot; role=&quot;alert&quot; aria-live=&quot;assertive&quot; aria-atomic=&quot;true&quot;&gt;
                                                    &lt;div class=&quot;toast-header&quot;&gt;
                                                        &lt;img src=&quot;/base/inspinia-blazor/images/logo-sm.png&quot; alt=&quot;brand-logo&quot; height=&quot;16&quot; class=&quot;me-1&quot; /&gt;
                                                        &lt;strong class=&quot;me-auto text-body&quot;&gt;INSPINIA&lt;/strong&gt;
                                                        &lt;small class=&quot;text-muted&quot;&gt;2 seconds ago&lt;/small&gt;
                                                        &lt;button type=&quot;button&quot; class=&quot;ms-2 btn-close&quot; data-bs-dismiss=&quot;toast&quot; aria-label=&quot;Close&quot;&gt;&lt;/button&gt;
                                                    &lt;/div&gt;
                                                    &lt;div class=&quot;toast-body&quot;&gt;
                                                        Heads up, toasts will stack automatically
                                                    &lt;/div&gt;
                                                &lt;/div&gt;
                                                &lt;!--end toast--&gt;
                                            &lt;/div&gt;
                                        &lt;/div&gt;
                                    </code></pre></div> 

                <div class=""card-body""><p class=""text-muted"">When you have multiple toasts, we
                        default to vertiaclly stacking them in a readable manner.</p>
                    <div class=""p-3""><div aria-live=""polite"" aria-atomic=""true"" style=""position: relative; min-height: 200px;""><div class=""toast-container"" style=""position: absolute; top: 0; right: 0;""><div class=""toast fade show"" role=""alert"" aria-live=""assertive"" aria-atomic=""true""><div class=""toast-header""><img src=""/base/inspinia-blazor/images/logo-sm.png"" alt=""brand-logo"" height=""16"" class=""me-1"">
                                        <strong class=""me-auto text-body"">INSPINIA</strong>
                                        <small class=""text-muted"">just now</small>
                                        <button type=""button"" class=""ms-2 btn-close"" data-bs-dismiss=""toast"" aria-label=""Close""></button></div>
                                    <div class=""toast-body"">
                                        See? Just like this.
                                    </div></div>
                                

                                <div class=""toast fade show"" role=""alert"" aria-live=""assertive"" aria-atomic=""true""><div class=""toast-header""><img src=""/base/inspinia-blazor/images/logo-sm.png"" alt=""brand-logo"" height=""16"" class=""me-1"">
                                        <strong class=""me-auto text-body"">INSPINIA</strong>
                                        <small class=""text-muted"">2 seconds ago</small>
                                        <button type=""button"" class=""ms-2 btn-close"" data-bs-dismiss=""toast"" aria-label=""Close""></button></div>
                                    <div class=""toast-body"">
                                        Heads up, toasts will stack automatically
                                    </div></div></div></div></div></div></div> 

            <div class=""card""><div class=""card-header""><div class=""flex-grow-1""><h4 class=""card-title"">Custom content</h4></div>
                    <div class=""card-action""><a href=""#!"" class=""card-action-item"" data-action=""card-toggle""><i class=""ti ti-chevron-up""></i></a>
                        <a href=""#!"" class=""card-action-item"" data-action=""code-collapse""><i class=""ti ti-code""></i></a></div></div>

                <div class=""code-body""><pre><code class=""language-markup"">
                                        &lt;div class=&quot;toast show align-items-center mb-2&quot; role=&quot;alert&quot; aria-live=&quot;assertive&quot; aria-atomic=&quot;true&quot;&gt;
                                            &lt;div class=&quot;d-flex&quot;&gt;
                                                &lt;div class=&quot;toast-body&quot;&gt;
                                                    Hello, world! This is a toast message.
                                                &lt;/div&gt;
                                                &lt;button type=&quot;button&quot; class=&quot;btn-close me-2 m-auto&quot; data-bs-dismiss=&quot;toast&quot; aria-label=&quot;Close&quot;&gt;&lt;/button&gt;
                                            &lt;/div&gt;
                                        &lt;/div&gt;

                                        &lt;div class=&quot;toast show align-items-center text-white bg-primary border-0 mb-2&quot; role=&quot;alert&quot; aria-live=&quot;assertive&quot; aria-atomic=&quot;true&quot;&gt;
                                            &lt;div class=&quot;d-flex&quot;&gt;
                                                &lt;div class=&quot;toast-body&quot;&gt;
                                                    Hello, world! This is a toast message.
                                                &lt;/div&gt;
                                                &lt;button type=&quot;button&quot; class=&quot;btn-close btn-close-white me-2 m-auto&quot; data-bs-dismiss=&quot;toast&quot; aria-label=&quot;Close&quot;&gt;&lt;/button&gt;
                                            &lt;/div&gt;
                                        &lt;/div&gt;

                                        &lt;div class=&quot;toast show mb-2&quot; role=&quot;alert&quot; aria-live=&quot;assertive&quot; aria-atomic=&quot;true&quot;&gt;
                                            &lt;div class=&quot;toast-body&quot;&gt;
                                                Hello, world! This is a toast message.
                                                &lt;div class=&quot;mt-2 pt-2 border-top&quot;&gt;
                                                    &lt;button type=&quot;button&quot; class=&quot;btn btn-primary btn-sm&quot;&gt;Take
                                                        action&lt;/button&gt;
                                                    &lt;button type=&quot;button&quot; class=&quot;btn btn-secondary btn-sm&quot; data-bs-dismiss=&quot;toast&quot;&gt;Close&lt;/button&gt;
                                                &lt;/div&gt;
                                            &lt;/div&gt;
                                        &lt;/div&gt;
                                    </code></pre></div> 

                <div class=""card-body""><div class=""toast show align-items-center mb-2"" role=""alert"" aria-live=""assertive"" aria-atomic=""true""><div class=""d-flex""><div class=""toast-body"">
                                Hello, world! This is a toast message.
                            </div>
                            <button type=""button"" class=""btn-close me-2 m-auto"" data-bs-dismiss=""toast"" aria-label=""Close""></button></div></div>

                    <div class=""toast show align-items-center text-white bg-primary border-0 mb-2"" role=""alert"" aria-live=""assertive"" aria-atomic=""true""><div class=""d-flex""><div class=""toast-body"">
                                Hello, world! This is a toast message.
                            </div>
                            <button type=""button"" class=""btn-close btn-close-white me-2 m-auto"" data-bs-dismiss=""toast"" aria-label=""Close""></button></div></div>

                    <div class=""toast show mb-2"" role=""alert"" aria-live=""assertive"" aria-atomic=""true""><div class=""toast-body"">
                            Hello, world! This is a toast message.
                            <div class=""mt-2 pt-2 border-top""><button type=""button"" class=""btn btn-primary btn-sm"">Take
                                    action
                                </button>
                                <button type=""button"" class=""btn btn-secondary btn-sm"" data-bs-dismiss=""toast"">Close
                                </button></div></div></div></div></div></div>";
}
