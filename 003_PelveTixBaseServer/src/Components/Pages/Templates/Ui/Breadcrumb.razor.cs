/*
 * Serves a static showcase page of breadcrumb styles at a fixed route, running in interactive
 * server mode. BuildRenderTree writes a fluid container holding the shared PageBreadcrumb header,
 * then emits one large pre-built HTML string with the live examples and their escaped source.
 * After the first interactive render, OnAfterRenderAsync calls two global JavaScript functions in
 * a fixed order through the injected IJSRuntime. The class keeps no state beyond that injected
 * runtime.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Ui
{
    /// <summary>
    /// Blazor's router matches only this exact path to the component. No route parameters are
    /// declared, so no values reach the component from the URL.
    /// </summary>
    [Route("/blazor/templates/ui-breadcrumb")]
    [Breadcrumb.InteractiveServerRenderMode]
    public class Breadcrumb : ComponentBase
    {
        /// <summary>
        /// A raw string literal closed at column zero, so none of the leading whitespace inside it
        /// is trimmed. It holds three Bootstrap-style cards: an intro card, a "Basic" card and a
        /// "With Icons" card. Each example card carries the examples twice: once as HTML-escaped
        /// text inside pre/code, so it shows as source, and once as real markup that renders.
        /// Changing one copy does not change the other. The data-action anchors are not handled
        /// anywhere in this class.
        /// </summary>
        private const string ExamplesMarkup = """
<div class="container-xl"><div class="row"><div class="col-xl-12"><div class="card"><div class="card-header"><h4 class="card-title">Examples</h4></div>

                <div class="card-body"><p class="text-muted mb-2">
                        Indicate the current page’s location within a navigational hierarchy that automatically adds
                        separators via CSS.
                    </p>

                    <a class="btn btn-link p-0 fw-semibold" href="https://getbootstrap.com/docs/5.3/components/breadcrumb/" target="_blank">
                        Breadcrumb on Bootstrap
                        <i class="ti ti-chevron-right ms-1"></i></a></div></div></div>

        <div class="col-xl-12"><div class="card"><div class="card-header"><div class="flex-grow-1"><h4 class="card-title">Basic</h4></div>
                    <div class="card-action"><a href="#!" class="card-action-item" data-action="card-toggle"><i class="ti ti-chevron-up"></i></a>
                        <a href="#!" class="card-action-item" data-action="code-collapse"><i class="ti ti-code"></i></a></div></div>

                <div class="code-body" id="simple-breadcrumb-code"><pre><code class="language-markup">
                                        &lt;nav aria-label=&quot;breadcrumb&quot;&gt;
                                            &lt;ol class=&quot;breadcrumb mb-0 py-2&quot;&gt;
                                                &lt;li class=&quot;breadcrumb-item active&quot; aria-current=&quot;page&quot;&gt;Home&lt;/li&gt;
                                            &lt;/ol&gt;
                                        &lt;/nav&gt;
                                   
                                        &lt;nav aria-label=&quot;breadcrumb&quot;&gt;
                                            &lt;ol class=&quot;breadcrumb mb-0 py-2&quot;&gt;
                                                &lt;li class=&quot;breadcrumb-item&quot;&gt;&lt;a href=&quot;#&quot;&gt;Home&lt;/a&gt;&lt;/li&gt;
                                                &lt;li class=&quot;breadcrumb-item active&quot; aria-current=&quot;page&quot;&gt;Library&lt;/li&gt;
                                            &lt;/ol&gt;
                                        &lt;/nav&gt;
                                    
                                        &lt;nav aria-label=&quot;breadcrumb&quot;&gt;
                                            &lt;ol class=&quot;breadcrumb mb-0 py-2&quot;&gt;
                                                &lt;li class=&quot;breadcrumb-item&quot;&gt;&lt;a href=&quot;#&quot;&gt;Home&lt;/a&gt;&lt;/li&gt;
                                                &lt;li class=&quot;breadcrumb-item&quot;&gt;&lt;a href=&quot;#&quot;&gt;Library&lt;/a&gt;&lt;/li&gt;
                                                &lt;li class=&quot;breadcrumb-item active&quot; aria-current=&quot;page&quot;&gt;Data&lt;/li&gt;
                                            &lt;/ol&gt;
                                        &lt;/nav&gt;
                                    </code></pre></div> 


                <div class="card-body"><nav aria-label="breadcrumb"><ol class="breadcrumb mb-0 py-2"><li class="breadcrumb-item active" aria-current="page">Home</li></ol></nav>

                    <nav aria-label="breadcrumb"><ol class="breadcrumb mb-0 py-2"><li class="breadcrumb-item"><a href="#">Home</a></li>
                            <li class="breadcrumb-item active" aria-current="page">Library</li></ol></nav>

                    <nav aria-label="breadcrumb"><ol class="breadcrumb mb-0 py-2"><li class="breadcrumb-item"><a href="#">Home</a></li>
                            <li class="breadcrumb-item"><a href="#">Library</a></li>
                            <li class="breadcrumb-item active" aria-current="page">Data</li></ol></nav></div></div></div> 

        <div class="col-xl-12"><div class="card"><div class="card-header"><div class="flex-grow-1"><h4 class="card-title">With Icons</h4></div>
                    <div class="card-action"><a href="#!" class="card-action-item" data-action="card-toggle"><i class="ti ti-chevron-up"></i></a>
                        <a href="#!" class="card-action-item" data-action="code-collapse"><i class="ti ti-code"></i></a></div></div>

                <div class="code-body" id="icon-breadcrumb-code"><pre><code class="language-markup">
                                        &lt;nav aria-label=&quot;breadcrumb&quot;&gt;
                                            &lt;ol class=&quot;breadcrumb bg-light bg-opacity-50 p-2 mb-2&quot;&gt;
                                                &lt;li class=&quot;breadcrumb-item active&quot; aria-current=&quot;page&quot;&gt;&lt;i class=&quot;ti ti-smart-home me-1&quot;&gt;&lt;/i&gt;Home&lt;/li&gt;
                                            &lt;/ol&gt;
                                        &lt;/nav&gt;
                                    
                                        &lt;nav aria-label=&quot;breadcrumb&quot;&gt;
                                            &lt;ol class=&quot;breadcrumb bg-light bg-opacity-50 p-2 mb-2&quot;&gt;
                                                &lt;li class=&quot;breadcrumb-item&quot;&gt;&lt;a href=&quot;#&quot;&gt;&lt;i class=&quot;ti ti-smart-home&quot;&gt;&lt;/i&gt;
                                                        Home&lt;/a&gt;&lt;/li&gt;
                                                &lt;li class=&quot;breadcrumb-item active&quot; aria-current=&quot;page&quot;&gt;Library&lt;/li&gt;
                                            &lt;/ol&gt;
                                        &lt;/nav&gt;
                                    
                                        &lt;nav aria-label=&quot;breadcrumb&quot;&gt;
                                            &lt;ol class=&quot;breadcrumb bg-light bg-opacity-50 p-2 mb-0&quot;&gt;
                                                &lt;li class=&quot;breadcrumb-item&quot;&gt;&lt;a href=&quot;#&quot;&gt;&lt;i class=&quot;ti ti-smart-home&quot;&gt;&lt;/i&gt;
                                                        Home&lt;/a&gt;&lt;/li&gt;
                                                &lt;li class=&quot;breadcrumb-item&quot;&gt;&lt;a href=&quot;#&quot;&gt;Library&lt;/a&gt;&lt;/li&gt;
                                                &lt;li class=&quot;breadcrumb-item active&quot; aria-current=&quot;page&quot;&gt;Data&lt;/li&gt;
                                            &lt;/ol&gt;
                                        &lt;/nav&gt;
                                    </code></pre></div> 

                <div class="card-body"><nav aria-label="breadcrumb"><ol class="breadcrumb bg-light bg-opacity-50 p-2 mb-2"><li class="breadcrumb-item active" aria-current="page"><i class="ti ti-smart-home me-1"></i>Home
                            </li></ol></nav>

                    <nav aria-label="breadcrumb"><ol class="breadcrumb bg-light bg-opacity-50 p-2 mb-2"><li class="breadcrumb-item"><a href="#"><i class="ti ti-smart-home"></i>
                                    Home</a></li>
                            <li class="breadcrumb-item active" aria-current="page">Library</li></ol></nav>

                    <nav aria-label="breadcrumb"><ol class="breadcrumb bg-light bg-opacity-50 p-2 mb-0"><li class="breadcrumb-item"><a href="#"><i class="ti ti-smart-home"></i>
                                    Home</a></li>
                            <li class="breadcrumb-item"><a href="#">Library</a></li>
                            <li class="breadcrumb-item active" aria-current="page">Data</li></ol></nav></div></div></div></div></div>
""";

        /// <summary>
        /// The framework fills this property through property injection before the component first
        /// renders. The default! only silences the nullable warning and is never meant to be read
        /// as null.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// Written by hand instead of from Razor markup. The sequence numbers 0 to 6 are fixed
        /// literals that the diffing algorithm uses to match frames between renders, so they must
        /// stay constant per call site and increase in source order.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The wrapper div must be closed after the nested component is closed, keeping Open
            // and Close calls balanced.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            // Only two parameters are passed to PageBreadcrumb, and both are plain strings that
            // never change between renders.
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Breadcrumb");
            builder.AddComponentParameter(4, "SubTitle", "UI");
            builder.CloseComponent();
            builder.CloseElement();
            // Inserts three line breaks as raw markup between the header container and the
            // examples. This affects only whitespace in the HTML output.
            builder.AddMarkupContent(5, "\r\n\r\n\r\n");
            // AddMarkupContent inserts the string as raw HTML without escaping, which is why the
            // sample code inside it is pre-escaped with entities. Being one markup frame, the
            // whole block is compared as a single unit on re-render.
            builder.AddMarkupContent(6, ExamplesMarkup);
        }

        /// <summary>
        /// Runs only after the interactive render has reached the browser, so the JS interop calls
        /// below have a live page to act on.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Without this guard the two scripts would run again after every later render of this
            // component.
            if (firstRender)
            {
                // The calls are awaited one after the other, so loadApps starts only once the
                // promise for loadConfig has settled. If this call fails, the exception propagates
                // and loadApps is skipped.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // Both functions are looked up by name on the browser's global scope. If either
                // name is missing there, the awaited call throws a JSException.
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Subclasses RenderModeAttribute because that type is abstract, which gives a reusable
        /// attribute that fixes the render mode.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// The framework reads Mode from the attribute to decide how to host the component.
            /// Here it always returns the shared InteractiveServer instance.
            /// </summary>
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
