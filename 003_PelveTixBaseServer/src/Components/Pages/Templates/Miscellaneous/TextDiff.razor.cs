/*
 * Serves a routed page that shows two sample texts side by side, an empty results area, and a
 * collapsible code sample of the same layout. Rendering happens in two phases. First,
 * BuildRenderTree emits a breadcrumb and one fixed block of raw HTML. Then, after the first
 * interactive render, OnAfterRenderAsync imports the page script and calls three browser functions
 * in a fixed order. The nested attribute pins the page to interactive server rendering, which the
 * after-render hook and its JS interop calls depend on.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;


namespace PelveTix.Base.Server.Components.Pages.Templates.Miscellaneous;

[Route("/blazor/templates/misc-text-diff")]
[TextDiff.__PrivateComponentRenderModeAttribute]
public class TextDiff : ComponentBase
{
    /// <summary>
    /// Set by the framework's injector before any lifecycle method runs. That is why it can be used
    /// without a null check in OnAfterRenderAsync, even though it has no initializer.
    /// </summary>
    [Inject] 
    private IJSRuntime JsRuntime { get; set; }

    /// <summary>
    /// Holds the handle returned by the dynamic import. It stays null until the first render's
    /// import has completed.
    /// </summary>
    private IJSObjectReference? _module;

    /// <summary>
    /// Fixed HTML inserted as is. The code block repeats the live layout with entity-escaped tags,
    /// so it shows as text. The card body holds the two editable textareas and the empty
    /// diff-output container.
    /// </summary>
    private const string PageMarkup = "<div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">jsdiff</h4>\r\n\r\n            <div class=\"card-action\" data-tg-order=\"2\" data-tg-fixed data-tg-tour=\"<p class='mb-3'>Sync the website theme to your system defaults as well as toggle your preference.</p><p class='opacity-50 text-xs'>This also shows how tourGuide can focus on fixed position elements.</p>\" data-tg-title=\"Code Example\"><a href=\"#!\" class=\"card-action-item\" data-action=\"card-toggle\"><i class=\"ti ti-chevron-up\"></i></a>\r\n                <a href=\"#!\" class=\"card-action-item\" data-action=\"code-collapse\"><i class=\"ti ti-code\"></i></a></div></div> \r\n\r\n        <div class=\"code-body\"><pre><code class=\"language-markup\">\r\n                            &lt;div class=&quot;row&quot;&gt;\r\n                                &lt;div class=&quot;col-md-4&quot;&gt;\r\n                                    &lt;h4 class=&quot;mb-2&quot;&gt;Oryginal text&lt;/h4&gt;\r\n                                    &lt;textarea class=&quot;diff-original form-control&quot; rows=&quot;8&quot;&gt;Lorem Ipsum is simply dummy text of the printing and typesetting industry. Lorem Ipsum has been the industry's standard dummy text ever since the 1800s, when an unknown printer took a galley of type and scrambled it to make a type specimen book. It has survived not only centuries, but also the leap into electronic typesetting.\r\n                                    &lt;/textarea&gt;\r\n                                &lt;/div&gt;\r\n\r\n                                &lt;div class=&quot;col-md-4&quot;&gt;\r\n                                    &lt;h4 class=&quot;mb-2&quot;&gt;Changed text&lt;/h4&gt;\r\n                                    &lt;textarea class=&quot;diff-changed form-control&quot; rows=&quot;8&quot;&gt;Lorem Ipsum is simply typesetting dummy text of the printing and has been the industry's typesetting. Lorem Ipsum has been the industry's standard dummy text ever the 1800s, when an printer took a galley of type and simply it to make a type. It has survived not only five centuries, but survived not also the leap into electronic typesetting.&lt;/textarea&gt;\r\n                                &lt;/div&gt;\r\n                                &lt;div class=&quot;col-md-4&quot;&gt;\r\n                                    &lt;h4 class=&quot;mb-2&quot;&gt;Diff results&lt;/h4&gt;\r\n                                    &lt;div class=&quot;diff-output diff&quot;&gt;&lt;/div&gt;\r\n                                &lt;/div&gt;\r\n                            &lt;/div&gt;\r\n\r\n                            &lt;!-- Find Javascript in File: /js/templates/misc-text-diff.js --&gt;\r\n\r\n                            &lt;!-- Check Docs here:https://github.com/kpdecker/jsdiff --&gt;\r\n                           </code></pre></div> \r\n\r\n        <div class=\"card-body\"><div class=\"row\"><div class=\"col-md-6\"><h5 class=\"mb-2 text-uppercase\">Oryginal Text</h5>\r\n                    <textarea class=\"diff-original form-control\" rows=\"8\">On a rainy Monday morning in a small town, Emma walked into her favorite café, her umbrella dripping and her hair slightly frizzy from the storm. She always ordered the same thing: black coffee, two sugars, and a blueberry muffin. But today, someone was already sitting at her usual table by the window. It was Jack — a quiet man with a book in hand and headphones around his neck. Their eyes met for a second. He smiled and motioned for her to join him. Hesitant but intrigued, Emma accepted.\r\n                                </textarea></div> \r\n\r\n                <div class=\"col-md-6\"><h5 class=\"mb-2 text-uppercase\">Changed Text</h5>\r\n                    <textarea class=\"diff-changed form-control\" rows=\"8\">On a rainy Monday morning in a small town, Emma stepped into her favorite café, her umbrella dripping and her hair slightly frizzy from the damp weather. She always ordered the same thing: black coffee with two sugars and a blueberry muffin. But today, someone was already seated at her usual window table. It was Jack — a quiet man with a book in one hand and headphones resting around his neck. Their eyes met briefly. He smiled and gestured for her to join him. Hesitant but curious, Emma agreed.</textarea></div> \r\n\r\n                <div class=\"col-md-12\"><h5 class=\"mb-2 mt-3 text-uppercase\">Results</h5>\r\n                    <div class=\"p-3 bg-light-subtle border border-dashed rounded lh-lg\"><div class=\"diff-output diff\"></div></div></div></div></div></div>";

    /// <summary>
    /// Sequence numbers 0 to 6 are fixed per call site so the renderer can match frames across
    /// renders. Any new frame needs its own number, kept in increasing source order.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");
        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Text Diff");
        builder.AddComponentParameter(4, "SubTitle", "Miscellaneous");
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n\r\n    ");
        // AddMarkupContent inserts the string as HTML without encoding. The escaped entities in
        // the code sample therefore stay visible text, while the unescaped tags become live
        // elements.
        builder.AddMarkupContent(6, PageMarkup);
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // firstRender is true only once per component instance, so the import and setup calls are
        // not repeated on later renders. This runs after the markup is in the browser, so the
        // elements the script targets already exist.
        if (firstRender)
        {
            // The import is awaited before any call is made, so whatever the script sets up while
            // loading is in place first. The following calls go through JsRuntime, not _module, so
            // each name is looked up on the browser's global scope.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/misc-text-diff.js");
            // The three calls are awaited one after another. If one throws a JSException, the
            // later ones are skipped and the error propagates out of OnAfterRenderAsync.
            await JsRuntime.InvokeVoidAsync("loadTextDiff");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
    
    // Workaround to make this page InteractiveServer
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    private sealed class __PrivateComponentRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Takes effect through the attribute placed on TextDiff. Because Inherited is false, a
        /// class deriving from this page would not pick up the render mode.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
