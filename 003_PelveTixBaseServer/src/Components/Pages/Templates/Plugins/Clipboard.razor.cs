/*
 * Serves the Clipboard plugin demo page with the same structure as the Animation page: a constant
 * HTML body inside the shared layout components, then a one-time JS interop setup after the first
 * interactive render. The copy and cut buttons carry their behavior only as data-clipboard-target
 * and data-clipboard-action attributes, with no C# handlers. The setup imports the clipboard page
 * module, then calls three global functions in order.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Plugins;

/// <summary>
/// Two components with this same template would make route matching ambiguous, so the path must
/// stay unique across pages.
/// </summary>
[Route("/blazor/plugins/clipboard")]
[Clipboard.ServerRenderMode]
public class Clipboard: ComponentBase
{
    [Inject] IJSRuntime JsRuntime { get; set; } = default!;
    /// <summary>
    /// Set only by the first-render import below; it remains null before that, or if the import
    /// throws.
    /// </summary>
    IJSObjectReference? _module0;

    /// <summary>
    /// This is the raw HTML body. Each button names its source with data-clipboard-target, an id
    /// selector defined in this same string; for example, #copytext points at the paragraph just
    /// above its button. The two buttons that add data-clipboard-action cut aim at the textarea and
    /// a text input, the elements here whose content can be removed. Tags inside the code samples
    /// are written as &amp;lt; and &amp;gt;, so they display as literal text instead of being
    /// parsed.
    /// </summary>
    private const string PageMarkup = """
        <div class="container"><div class="row"><div class="col-12"><div class="card"><div class="card-header"><h4 class="card-title">Examples</h4></div>
            <div class="card-body"><div class="table-responsive-sm"><table class="table mb-0"><tbody><tr><td><h5 class="mb-1">Copy from Element</h5>
                                    <p class="text-muted mb-0">
                                        Use
                                        <code>data-clipboard-target</code>
                                        to copy text from a specific element.
                                    </p></td>
                                <td><p class="text-primary font-bold" id="copytext">Click the button to
                                        copy this promotional text.</p>
                                    <button class="btn btn-sm btn-primary" data-clipboard-target="#copytext"><i class="ti ti-copy me-1"></i>
                                        Copy Text
                                    </button></td></tr>
                            <tr><td><h5 class="mb-1">Cut from Textarea</h5>
                                    <p class="text-muted mb-0">
                                        Use
                                        <code>data-clipboard-action</code>
                                        with
                                        <code>cut</code>
                                        to remove and copy content.
                                    </p></td>
                                <td><textarea class="form-control" id="cuttext">This content will be cut and removed from this textarea.</textarea>
                                    <button class="btn btn-sm btn-primary mt-3" data-clipboard-action="cut" data-clipboard-target="#cuttext"><i class="ti ti-copy me-1"></i>
                                        Cut Content
                                    </button></td></tr>
                            <tr><td><h5 class="mb-1">Copy Email Address</h5>
                                    <p class="text-muted mb-0">Click the button to copy this contact
                                        email:</p></td>
                                <td><span class="d-block text-primary fw-bold" id="emailToCopy">support@example.com</span>
                                    <button class="btn btn-sm btn-primary mt-2" data-clipboard-target="#emailToCopy"><i class="ti ti-copy me-1"></i>
                                        Copy Email
                                    </button></td></tr>
                            <tr><td><h5 class="mb-1">Cut Input Value</h5>
                                    <p class="text-muted mb-0">This cuts the value from a single-line
                                        input field.</p></td>
                                <td><input class="form-control" id="cutInput" type="text" value="Temporary token: 8GDF-393K-L99Z">
                                    <button class="btn btn-sm btn-danger mt-2" data-clipboard-action="cut" data-clipboard-target="#cutInput"><i class="ti ti-copy me-1"></i>
                                        Cut Token
                                    </button></td></tr>
                            <tr><td><h5 class="mb-1">Copy Code Snippet</h5>
                                    <p class="text-muted mb-0">Copy this snippet by clicking the button:
                                    </p></td>
                                <td><pre><code id="codeSnippet">npm install clipboard --save</code></pre>
                                    <button class="btn btn-sm btn-success" data-clipboard-target="#codeSnippet"><i class="ti ti-copy me-1"></i>
                                        Copy Command
                                    </button></td></tr>
                            <tr><td><h5 class="mb-1">Copy from Input Group</h5>
                                    <p class="text-muted mb-0">Click the copy icon to copy the link
                                        here:</p></td>
                                <td><div class="input-group"><input class="form-control" id="copyLink" readonly type="text" value="https://example.com/invite?ref=12345">
                                        <button class="btn btn-icon btn-secondary" data-clipboard-target="#copyLink" type="button"><i class="ti ti-copy fs-lg"></i></button></div></td></tr>
                            <tr><td><h5 class="mb-1">Copy Username</h5>
                                    <p class="text-muted mb-0">Copy a predefined username from a span
                                        element.</p></td>
                                <td><span class="d-block text-primary fw-bold" id="copyUsername">john_doe_92</span>
                                    <button class="btn btn-sm btn-primary mt-2" data-clipboard-target="#copyUsername"><i class="ti ti-copy me-1"></i>
                                        Copy Username
                                    </button></td></tr>
                            <tr><td><h5 class="mb-1">Copy Discount Code</h5>
                                    <p class="text-muted mb-0">Copy a promotional discount code for
                                        checkout.</p></td>
                                <td><div class="input-group"><input class="form-control" id="discountCode" readonly type="text" value="SAVE20NOW">
                                        <button class="btn btn-icon btn-warning" data-clipboard-target="#discountCode" type="button"><i class="ti ti-copy fs-lg"></i></button></div></td></tr>
                            <tr><td><h5 class="mb-1">Copy HTML Template</h5>
                                    <p class="text-muted mb-0">Copy a block of HTML code from a
                                        &lt;pre&gt; tag.</p></td>
                                <td><code id="htmlTemplate">&lt;button class="btn btn-primary"&gt;Click
                                        Me&lt;/button&gt;</code> <br>
                                    <button class="btn btn-sm btn-info mt-2" data-clipboard-target="#htmlTemplate"><i class="ti ti-copy me-1"></i>
                                        Copy HTML
                                    </button></td></tr></tbody></table></div></div></div></div></div></div>
        """;

    /// <summary>
    /// Uses the same nesting as the Animation page: Topbar, Sidenav and content-page inside the
    /// wrapper; breadcrumb and markup inside container-fluid; Footer after container-fluid;
    /// Customizer after the wrapper. The sequence numbers stay literal so the diff can match frames
    /// between renders.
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
        // Of the breadcrumb parameters, only Title differs from the Animation page.
        builder.AddComponentParameter(9, "Title", "Clipboard");
        builder.AddComponentParameter(10, "SubTitle", "Plugins");
        builder.CloseComponent();
        // This is one opaque markup frame, so the inputs and textarea inside it are bound to no C#
        // field, and their edits never reach the component.
        builder.AddMarkupContent(11, PageMarkup);
        builder.CloseElement();
        builder.OpenComponent<Footer>(12);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenComponent<Customizer>(13);
        builder.CloseComponent();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The setup runs once per instance, and never during prerendering.
        if (firstRender)
        {
            // Awaiting the import ensures the module has loaded before the global calls that
            // follow start.
            var module0 = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/plugins-clipboard.js");
            _module0 = module0;
            // Resolved on window rather than through _module0: the page loader runs first, then
            // loadConfig and loadApps, each awaited in turn.
            await JsRuntime.InvokeVoidAsync("loadPluginsClipboard");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    private sealed class ServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// InteractiveServer is what makes OnAfterRenderAsync, and with it the interop setup above,
        /// run for this page.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
