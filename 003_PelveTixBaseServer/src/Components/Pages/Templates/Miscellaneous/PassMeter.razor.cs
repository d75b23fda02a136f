/*
 * Renders a static password-strength demo page and then starts browser scripts on it.
 * BuildRenderTree writes a breadcrumb and one fixed HTML block holding two cards, each with an
 * escaped code sample and a live password field. No Blazor handlers are attached, so typing in the
 * fields is seen only by script. On the first interactive render, a module is imported and three
 * global setup functions are awaited in order.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Threading.Tasks;
using PelveTix.Base.Server.Components.Layout.Partials;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Numerics;
namespace PelveTix.Base.Server.Components.Pages.Templates.Miscellaneous
{
    /// <summary>
    /// Fixed route with no parameters; every request gets the same static markup.
    /// </summary>
    [Route("/blazor/templates/misc-pass-meter")]
    [InteractiveServerRenderMode]
    public class PassMeter : ComponentBase
    {
        /// <summary>
        /// Injected before lifecycle methods run; default! only covers the nullable warning.
        /// </summary>
        [Inject]
        IJSRuntime JsRuntime { get; set; } = default!;
        /// <summary>
        /// Receives the imported module reference on the first interactive render and otherwise
        /// stays default!.
        /// </summary>
        IJSObjectReference _module = default!;

        /// <summary>
        /// Stateless render: the same frames come out every time, so re-renders change nothing in
        /// the DOM.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers 0 to 6 identify source positions for diffing and must stay fixed
            // and increasing.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            // Title and SubTitle must match parameter names on PageBreadcrumb, or setting the
            // parameters throws at runtime.
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Password Meter");
            builder.AddComponentParameter(4, "SubTitle", "Miscellaneous");
            builder.CloseComponent();
            // Whitespace frame between the breadcrumb and the card row.
            builder.AddMarkupContent(5, "\r\n\r\n    ");
            // The code samples use entities such as &lt; so they display as text inside pre/code.
            // The live input's pattern must match the whole value: lookaheads require a digit, a
            // lowercase letter and an uppercase letter, then .{8,} requires at least eight
            // characters. Abcdefg1 passes, abcdefg1 fails for lacking an uppercase letter, and
            // Abc1 fails on length. The four recipe paragraphs start with class invalid, and their
            // ids appear once each.
            builder.AddMarkupContent(6, "<div class=\"row justify-content-center\"><div class=\"col-lg-4\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">with Progress Bar</h4>\r\n\r\n                    <div class=\"card-action\"><a href=\"#!\" class=\"card-action-item\" data-action=\"card-toggle\"><i class=\"ti ti-chevron-up\"></i></a>\r\n                        <a href=\"#!\" class=\"card-action-item\" data-action=\"code-collapse\"><i class=\"ti ti-code\"></i></a></div></div>\r\n\r\n                <div class=\"code-body\"><pre><code class=\"language-markup\">\r\n                                        &lt;!-- HTML --&gt;\r\n                                        &lt;input type=&quot;password&quot; class=&quot;form-control mb-2&quot; placeholder=&quot;Password&quot; /&gt;\r\n\r\n                                        &lt;div class=&quot;password-bar mb-2&quot;&lt;/div&gt;\r\n\r\n                                        &lt;!-- Find Javascript in File: /js/templates/misc-pass-meter.js --&gt;\r\n                                    </code></pre></div> \r\n\r\n                <div class=\"card-body\"><input type=\"password\" class=\"form-control mb-2\" placeholder=\"Password\">\r\n                    <div class=\"password-bar mb-2\"></div>\r\n\r\n                    <p class=\"text-muted fs-xs mb-0\">Use 8 or more characters with a mix of letters, numbers & symbols.\r\n                    </p></div></div></div>\r\n\r\n        <div class=\"col-lg-4\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">with Password Condition</h4>\r\n\r\n                    <div class=\"card-action\"><a href=\"#!\" class=\"card-action-item\" data-action=\"card-toggle\"><i class=\"ti ti-chevron-up\"></i></a>\r\n                        <a href=\"#!\" class=\"card-action-item\" data-action=\"code-collapse\"><i class=\"ti ti-code\"></i></a></div></div>\r\n\r\n                <div class=\"code-body\"><pre><code class=\"language-markup\">\r\n                                        &lt;!-- HTML --&gt;\r\n                                        &lt;div&gt;\r\n                                            &lt;label class=&quot;form-label&quot; for=&quot;password-input&quot;&gt;Magic Password ✨ (Click Here)&lt;/label&gt;\r\n                                            &lt;input type=&quot;password&quot; class=&quot;form-control&quot; placeholder=&quot;Enter password&quot; id=&quot;password-input&quot; pattern=&quot;(?=.*\\d)(?=.*[a-z])(?=.*[A-Z]).{8,}&quot;&gt;\r\n\r\n                                            &lt;div class=&quot;form-text&quot;&gt;Use 8 or more characters with a mix of letters, numbers &amp; symbols.&lt;/div&gt;\r\n\r\n                                            &lt;div class=&quot;password-box collapse bg-light-subtle border border-light mt-2 rounded&quot;&gt;\r\n                                                &lt;div class=&quot;p-3&quot;&gt;\r\n                                                    &lt;h5 class=&quot;fs-sm mb-2&quot;&gt;Password Recipe:&lt;/h5&gt;\r\n                                                    &lt;p id=&quot;pass-length&quot; class=&quot;invalid fs-xs mb-2&quot;&gt;Minimum &lt;b&gt;8 characters&lt;/b&gt;&lt;/p&gt;\r\n                                                    &lt;p id=&quot;pass-lower&quot; class=&quot;invalid fs-xs mb-2&quot;&gt;At &lt;b&gt;lowercase&lt;/b&gt; letter (a-z)&lt;/p&gt;\r\n                                                    &lt;p id=&quot;pass-upper&quot; class=&quot;invalid fs-xs mb-2&quot;&gt;At least &lt;b&gt;uppercase&lt;/b&gt; letter (A-Z)&lt;/p&gt;\r\n                                                    &lt;p id=&quot;pass-number&quot; class=&quot;invalid fs-xs mb-0&quot;&gt;A least &lt;b&gt;number&lt;/b&gt; (0-9)&lt;/p&gt;\r\n                                                &lt;/div&gt;\r\n                                            &lt;/div&gt;\r\n                                        &lt;/div&gt;\r\n\r\n                                        &lt;!-- Find Javascript in File: /js/templates/misc-pass-meter.js --&gt;\r\n                                    </code></pre></div> \r\n\r\n                <div class=\"card-body\"><div><label class=\"form-label\" for=\"password-input\">Magic Password ✨ (Click Here)</label>\r\n                        <input type=\"password\" class=\"form-control\" placeholder=\"Enter password\" id=\"password-input\" pattern=\"(?=.*\\d)(?=.*[a-z])(?=.*[A-Z]).{8,}\">\r\n\r\n                        <div class=\"form-text\">Use 8 or more characters with a mix of letters, numbers & symbols.</div>\r\n\r\n                        <div class=\"password-box collapse bg-light-subtle border border-light mt-2 rounded\"><div class=\"p-3\"><h5 class=\"fs-sm mb-2\">Password Recipe:</h5>\r\n                                <p id=\"pass-length\" class=\"invalid fs-xs mb-2\">Minimum <b>8 characters</b></p>\r\n                                <p id=\"pass-lower\" class=\"invalid fs-xs mb-2\">At <b>lowercase</b> letter (a-z)</p>\r\n                                <p id=\"pass-upper\" class=\"invalid fs-xs mb-2\">At least <b>uppercase</b> letter (A-Z)</p>\r\n                                <p id=\"pass-number\" class=\"invalid fs-xs mb-0\">A least <b>number</b> (0-9)</p></div></div></div></div></div></div></div>");
            // Closes the outer container div opened at sequence 0.
            builder.CloseElement();
        }

        /// <summary>
        /// Never runs during prerendering, only after an interactive render, so the DOM elements
        /// and the JS runtime are both available here.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Guards against re-importing the module and re-running setup on any render after the
            // first.
            if (firstRender)
            {
                // Dynamic import of the page's script; awaiting it ensures the module has loaded
                // and evaluated before the setup calls below.
                IJSObjectReference module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/misc-pass-meter.js");
                this._module = module;

                // Global-scope calls awaited one at a time: loadPassMeter, then loadConfig, then
                // loadApps; an exception in any stops the rest and leaves this method.
                await JsRuntime.InvokeVoidAsync("loadPassMeter");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Resolved by the class's [InteractiveServerRenderMode] attribute because nested types are
        /// found before namespace types.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// Server interactivity is what gives this page a circuit, and so its after-render
            /// JavaScript calls.
            /// </summary>
            public override IComponentRenderMode Mode => Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveServer;
        }
    }
}
