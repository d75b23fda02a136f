/*
 * Renders a routable demo page of loading-placeholder styles: a breadcrumb header, then one large
 * static HTML block in which each card pairs an escaped markup sample with its live rendering. The
 * component holds no state and takes no parameters, so BuildRenderTree produces the same frames on
 * every render. Rendering is interactive on the server, which gives the page a live connection to
 * the browser once it loads. OnAfterRenderAsync uses that connection on the first interactive
 * render to call two global JavaScript functions in a fixed order. The nested attribute class
 * exists only to set that render mode on the page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Ui;

/// <summary>
/// Maps the page to this fixed path with no route parameters, so a path with extra segments does
/// not reach this component. If two components declare the same template, the router reports the
/// routes as ambiguous.
/// </summary>
[Route("/blazor/templates/ui-placeholders")]
[Placeholders.InteractiveServerRenderModeAttribute]
public class Placeholders: ComponentBase
{
    /// <summary>
    /// The framework fills this from the service container before the first render, so it is
    /// already set when OnAfterRenderAsync reads it. The nullable type only satisfies nullable
    /// analysis, which is why the reads below use the ! operator. If IJSRuntime could not be
    /// resolved, creating the component would fail rather than leave this property null.
    /// </summary>
    [Inject]
    private IJSRuntime? JsRuntime { get; set; }

    /// <summary>
    /// Builds the render tree by hand. Each sequence number (0 to 6) is a fixed literal that Blazor
    /// uses to match frames between renders. The numbers must stay in ascending source order, and a
    /// new frame needs its own unused number; reusing one can make diffing pair the wrong frames.
    /// The resulting tree is a div holding the breadcrumb, then a whitespace text frame, then the
    /// body markup.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Opens the outer wrapper, which stays open until the CloseElement below, so the
        // breadcrumb component becomes its child.
        __builder.OpenElement(0, "div");
        // Attributes must be added directly after OpenElement and before any child frame; the
        // builder throws if an attribute is added after the PageBreadcrumb frame has started.
        __builder.AddAttribute(1, "class", "container-fluid");
        // Opens a child component frame. Its parameters come only from the AddComponentParameter
        // calls between this line and CloseComponent.
        __builder.OpenComponent<PageBreadcrumb>(2);
        // Parameters are matched to the child by name when its parameters are set, so this string
        // must match a parameter declared on PageBreadcrumb. An unknown name fails at render time,
        // not at compile time.
        __builder.AddComponentParameter(3, "Title", "Placeholders");
        // Both parameter values are constant strings. Blazor treats an unchanged string as
        // unchanged, so a re-render of this page passes the breadcrumb nothing new, and the values
        // do not by themselves make the child re-render.
        __builder.AddComponentParameter(4, "SubTitle", "UI");
        // Closes the PageBreadcrumb frame. Closings must mirror the openings in reverse order: the
        // component is closed first here, then the div.
        __builder.CloseComponent();
        // Ends the wrapper, so every frame after this line is a sibling of the div rather than
        // inside it.
        __builder.CloseElement();
        // Adds only line breaks, which the browser collapses to whitespace between the wrapper and
        // the body. Because this frame keeps its own sequence number, the body frame that follows
        // keeps 6.
        __builder.AddMarkupContent(5, "\r\n\r\n\r\n");
        // The whole page body is one markup frame. Blazor inserts it as raw HTML and does not diff
        // anything inside it. An edit to this string replaces the entire block rather than
        // patching single elements. The samples in the pre/code blocks are entity-escaped (&lt;,
        // &quot;) so they show as text. Unescaping them would render them as live elements. Each
        // sample is meant to mirror the live demo beside it, so changing one means editing both
        // copies by hand.
        __builder.AddMarkupContent(6, @"<div class=""container-xl""><div class=""row""><div class=""col-12""><div class=""card""><div class=""card-header""><h4 class=""card-title"">Examples</h4></div>

                <div class=""card-body""><p class=""text-muted mb-2"">
                        Use loading placeholders for your components or pages to indicate something may still be
                        loading.
                    </p>

                    <a class=""btn btn-link p-0 fw-semibold"" href=""https://getbootstrap.com/docs/5.3/components/placeholders/"" target=""_blank"">
                        Placeholders on Bootstrap
                        <i class=""ti ti-chevron-right ms-1""></i></a></div></div> 

            <div class=""card""><div class=""card-header""><div class=""flex-grow-1""><h4 class=""card-title"">Placeholders</h4></div>
                    <div class=""card-action""><a href=""#!"" class=""card-action-item"" data-action=""card-toggle""><i class=""ti ti-chevron-up""></i></a>
                        <a href=""#!"" class=""card-action-item"" data-action=""code-collapse""><i class=""ti ti-code""></i></a></div></div>

                <div class=""code-body""><pre><code class=""language-markup"">
                                        &lt;!-- card-img-top --&gt;
                                        &lt;img src=&quot;/base/inspinia-blazor/images/stock/small-1.jpg&quot; class=&quot;card-img-top&quot; alt=&quot;...&quot;&gt;

                                        &lt;div class=&quot;card-body&quot;&gt;
                                            &lt;h5 class=&quot;card-title mb-2&quot;&gt;Card title&lt;/h5&gt;
                                            &lt;p class=&quot;card-text&quot;&gt;Some quick example text to build on the card title and make up the bulk of the card's
                                                content.&lt;/p&gt;
                                            &lt;a href=&quot;#&quot; class=&quot;btn btn-primary&quot;&gt;Go somewhere&lt;/a&gt;
                                        &lt;/div&gt; &lt;!-- end card-body--&gt;

                                        &lt;div class=&quot;card border shadow-none mb-0&quot; aria-hidden=&quot;true&quot;&gt;
                                            &lt;svg class=&quot;card-img-top&quot; width=&quot;100%&quot; style=&quot;aspect-ratio: 16 / 10;&quot; xmlns=&quot;http://www.w3.org/2000/svg&quot; role=&quot;img&quot; aria-label=&quot;Placeholder&quot; preserveAspectRatio=&quot;xMidYMid slice&quot; viewBox=&quot;0 0 16 10&quot;&gt;
                                                &lt;title&gt;Placeholder&lt;/title&gt;
                                                &lt;rect width=&quot;16&quot; height=&quot;10&quot; fill=&quot;#20c997&quot;&gt;&lt;/rect&gt;
                                            &lt;/svg&gt;

                                            &lt;div class=&quot;card-body&quot;&gt;
                                                &lt;h5 class=&quot;card-title placeholder-glow&quot;&gt;
                                                    &lt;span class=&quot;placeholder col-6&quot;&gt;&lt;/span&gt;
                                                &lt;/h5&gt;
                                                &lt;p class=&quot;card-text placeholder-glow&quot;&gt;
                                                    &lt;span class=&quot;placeholder col-7&quot;&gt;&lt;/span&gt;
                                                    &lt;span class=&quot;placeholder col-4&quot;&gt;&lt;/span&gt;
                                                    &lt;span class=&quot;placeholder col-4&quot;&gt;&lt;/span&gt;
                                                    &lt;span class=&quot;placeholder col-6&quot;&gt;&lt;/span&gt;
                                                &lt;/p&gt;
                                                &lt;a class=&quot;btn btn-primary disabled placeholder col-6&quot; aria-disabled=&quot;true&quot;&gt; &lt;span class=&quot;invisible&quot;&gt;Read Only&lt;/span&gt;&lt;/a&gt;
                                            &lt;/div&gt; &lt;!-- end card-body--&gt;
                                        &lt;/div&gt; &lt;!-- end card--&gt;
                                    </code></pre></div> 

                <div class=""card-body""><p class=""text-muted"">
                        In the example below, we take a typical card component and recreate it with placeholders applied
                        to create a “loading card”. Size and proportions are the same between the two.
                    </p>

                    <div class=""row""><div class=""col-xl-3 col-md-6""><div class=""card border shadow-none mb-md-0""><img src=""/base/inspinia-blazor/images/stock/small-1.jpg"" class=""card-img-top"" alt=""..."">

                                <div class=""card-body""><h5 class=""card-title mb-2"">Card Title</h5>
                                    <p class=""card-text"">Some quick example text to build on the card title and make up
                                        the bulk of the card's
                                        content.</p>
                                    <a href=""#"" class=""btn btn-primary"">Go somewhere</a></div></div></div> 

                        <div class=""col-xl-3 col-md-6""><div class=""card border shadow-none mb-0"" aria-hidden=""true""><svg class=""card-img-top"" width=""100%"" style=""aspect-ratio: 16 / 10;"" xmlns=""http://www.w3.org/2000/svg"" role=""img"" aria-label=""Placeholder"" preserveAspectRatio=""xMidYMid slice"" viewBox=""0 0 16 10""><title>Placeholder</title>
                                    <rect width=""16"" height=""10"" fill=""#20c997""></rect></svg>

                                <div class=""card-body""><h5 class=""card-title mb-2 placeholder-glow""><span class=""placeholder col-6"">&nbsp;</span></h5>
                                    <p class=""card-text placeholder-glow""><span class=""placeholder col-7""></span>
                                        <span class=""placeholder col-4""></span>
                                        <span class=""placeholder col-4""></span>
                                        <span class=""placeholder col-6""></span>
                                        <span class=""placeholder col-3""></span></p>
                                    <a class=""btn btn-primary disabled placeholder col-6"" aria-disabled=""true""><span class=""invisible"">Read Only</span></a></div></div></div></div></div></div> 

            <div class=""card""><div class=""card-header""><div class=""flex-grow-1""><h4 class=""card-title"">Color</h4></div>
                    <div class=""card-action""><a href=""#!"" class=""card-action-item"" data-action=""card-toggle""><i class=""ti ti-chevron-up""></i></a>
                        <a href=""#!"" class=""card-action-item"" data-action=""code-collapse""><i class=""ti ti-code""></i></a></div></div>

                <div class=""code-body""><pre><code class=""language-markup"">
                                        &lt;span class=&quot;placeholder col-12&quot;&gt;&lt;/span&gt;
                                        &lt;span class=&quot;placeholder col-12 bg-primary&quot;&gt;&lt;/span&gt;
                                        &lt;span class=&quot;placeholder col-12 bg-secondary&quot;&gt;&lt;/span&gt;
                                        &lt;span class=&quot;placeholder col-12 bg-success&quot;&gt;&lt;/span&gt;
                                        &lt;span class=&quot;placeholder col-12 bg-danger&quot;&gt;&lt;/span&gt;
                                        &lt;span class=&quot;placeholder col-12 bg-warning&quot;&gt;&lt;/span&gt;
                                        &lt;span class=&quot;placeholder col-12 bg-info&quot;&gt;&lt;/span&gt;
                                        &lt;span class=&quot;placeholder col-12 bg-light&quot;&gt;&lt;/span&gt;
                                        &lt;span class=&quot;placeholder col-12 bg-dark&quot;&gt;&lt;/span&gt;
                                    </code></pre></div> 

                <div class=""card-body""><p class=""text-muted"">
                        By default, the <code>placeholder</code> uses <code>currentColor</code>. This can be overriden
                        with a custom color or utility class.
                    </p>

                    <span class=""placeholder col-12""></span>
                    <span class=""placeholder col-12 bg-primary""></span>
                    <span class=""placeholder col-12 bg-secondary""></span>
                    <span class=""placeholder col-12 bg-success""></span>
                    <span class=""placeholder col-12 bg-danger""></span>
                    <span class=""placeholder col-12 bg-warning""></span>
                    <span class=""placeholder col-12 bg-info""></span>
                    <span class=""placeholder col-12 bg-light""></span>
                    <span class=""placeholder col-12 bg-dark""></span></div></div> 

            <div class=""card""><div class=""card-header""><div class=""flex-grow-1""><h4 class=""card-title"">Width</h4></div>
                    <div class=""card-action""><a href=""#!"" class=""card-action-item"" data-action=""card-toggle""><i class=""ti ti-chevron-up""></i></a>
                        <a href=""#!"" class=""card-action-item"" data-action=""code-collapse""><i class=""ti ti-code""></i></a></div></div>

                <div class=""code-body""><pre><code class=""language-markup"">
                                        &lt;span class=&quot;placeholder col-6&quot;&gt;&lt;/span&gt;
                                        &lt;span class=&quot;placeholder w-75&quot;&gt;&lt;/span&gt;
                                        &lt;span class=&quot;placeholder&quot; style=&quot;width: 25%;&quot;&gt;&lt;/span&gt; &lt;br /&gt;
                                        &lt;span class=&quot;placeholder&quot; style=&quot;width: 10%;&quot;&gt;&lt;/span&gt;
                                    </code></pre></div> 

                <div class=""card-body""><p class=""text-muted"">
                        You can change the <code>width</code> through grid column classes, width utilities, or inline
                        styles.
                    </p>

                    <span class=""placeholder col-6""></span>
                    <span class=""placeholder w-75""></span>
                    <span class=""placeholder"" style=""width: 25%;""></span>
                    <span class=""placeholder"" style=""width: 10%;""></span></div></div> 

            <div class=""card""><div class=""card-header""><div class=""flex-grow-1""><h4 class=""card-title"">Sizing</h4></div>
                    <div class=""card-action""><a href=""#!"" class=""card-action-item"" data-action=""card-toggle""><i class=""ti ti-chevron-up""></i></a>
                        <a href=""#!"" class=""card-action-item"" data-action=""code-collapse""><i class=""ti ti-code""></i></a></div></div>

                <div class=""code-body""><pre><code class=""language-markup"">
                                        &lt;span class=&quot;placeholder col-12 placeholder-lg&quot;&gt;&lt;/span&gt;
                                        &lt;span class=&quot;placeholder col-12&quot;&gt;&lt;/span&gt;
                                        &lt;span class=&quot;placeholder col-12 placeholder-sm&quot;&gt;&lt;/span&gt;
                                        &lt;span class=&quot;placeholder col-12 placeholder-xs&quot;&gt;&lt;/span&gt;
                                    </code></pre></div> 

                <div class=""card-body""><p class=""text-muted"">
                        The size of <code>.placeholder</code>s are based on the typographic style of the parent element.
                        Customize them with sizing modifiers: <code>.placeholder-lg</code>, <code>.placeholder-sm</code>,
                        or <code>.placeholder-xs</code>.
                    </p>

                    <span class=""placeholder col-12 placeholder-lg""></span>
                    <span class=""placeholder col-12""></span>
                    <span class=""placeholder col-12 placeholder-sm""></span>
                    <span class=""placeholder col-12 placeholder-xs""></span></div></div> 

            <div class=""card""><div class=""card-header""><div class=""flex-grow-1""><h4 class=""card-title"">How it works</h4></div>
                    <div class=""card-action""><a href=""#!"" class=""card-action-item"" data-action=""card-toggle""><i class=""ti ti-chevron-up""></i></a>
                        <a href=""#!"" class=""card-action-item"" data-action=""code-collapse""><i class=""ti ti-code""></i></a></div></div>

                <div class=""code-body""><pre><code class=""language-markup"">
                                        &lt;p aria-hidden=&quot;true&quot;&gt;
                                            &lt;span class=&quot;placeholder col-6&quot;&gt;&lt;/span&gt;
                                        &lt;/p&gt;

                                        &lt;a href=&quot;#&quot; class=&quot;btn btn-primary disabled placeholder col-4&quot; aria-hidden=&quot;true&quot;&gt;&lt;/a&gt;
                                    </code></pre></div> 

                <div class=""card-body""><p class=""text-muted"">
                        Create placeholders with the <code>.placeholder</code> class and a grid column class (e.g.,
                        <code>.col-6</code>) to set the <code>width</code>. They can replace the text inside an element
                        or as be added as a modifier class to an existing component.
                    </p>

                    <p aria-hidden=""true""><span class=""placeholder col-6""></span></p>

                    <a href=""#"" class=""btn btn-primary disabled placeholder col-4"" aria-hidden=""true""></a></div></div> 

            <div class=""card""><div class=""card-header""><div class=""flex-grow-1""><h4 class=""card-title"">Animation</h4></div>
                    <div class=""card-action""><a href=""#!"" class=""card-action-item"" data-action=""card-toggle""><i class=""ti ti-chevron-up""></i></a>
                        <a href=""#!"" class=""card-action-item"" data-action=""code-collapse""><i class=""ti ti-code""></i></a></div></div>

                <div class=""code-body""><pre><code class=""language-markup"">
                                        &lt;p class=&quot;placeholder-glow&quot;&gt;
                                            &lt;span class=&quot;placeholder col-12&quot;&gt;&lt;/span&gt;
                                        &lt;/p&gt;
                                 
                                        &lt;p class=&quot;placeholder-wave mb-0&quot;&gt;
                                            &lt;span class=&quot;placeholder col-12&quot;&gt;&lt;/span&gt;
                                        &lt;/p&gt;
                                    </code></pre></div> 

                <div class=""card-body""><p class=""text-muted"">
                        Animate placehodlers with <code>.placeholder-glow</code> or <code>.placeholder-wave</code> to
                        better convey the perception of something being <em>actively</em> loaded.
                    </p>

                    <p class=""placeholder-glow""><span class=""placeholder col-12""></span></p>

                    <p class=""placeholder-wave mb-0""><span class=""placeholder col-12""></span></p></div></div></div></div></div>");
    }

    /// <summary>
    /// Runs after each render, once the browser DOM has been updated, so the markup from
    /// BuildRenderTree already exists in the page when this code runs. Under interactive server
    /// rendering this method runs only on the live circuit, not during prerendering, so JavaScript
    /// interop is available here.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // firstRender is true only on this component instance's first render, so both scripts run
        // once per instance and later re-renders skip them. Navigating to the route again creates
        // a new instance, which runs them again.
        if (firstRender)
        {
            // Calls a global function by name, with no arguments and no return value. The await
            // means loadApps below starts only after the promise from loadConfig settles. If
            // loadConfig is missing or throws, a JSException ends the method here and loadApps is
            // never called.
            await JsRuntime!.InvokeVoidAsync("loadConfig");
            // Runs second, only after loadConfig has completed without error. Any exception thrown
            // here propagates out of OnAfterRenderAsync, and on an interactive server circuit an
            // unhandled lifecycle exception is treated as a circuit failure.
            await JsRuntime!.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// A render-mode attribute fixed to interactive server. Because it is private and nested, it is
    /// visible only inside Placeholders, and the class applies it to itself as
    /// [Placeholders.InteractiveServerRenderModeAttribute]. Blazor reads Mode from this attribute
    /// when deciding how to render the page.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Returns the shared InteractiveServer mode on every read. With no arguments this mode
        /// prerenders by default before the circuit connects. JS interop is not available during
        /// that prerender, and OnAfterRenderAsync is not called for it, so the JS calls above run
        /// only on the connected circuit.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
