/*
 * Renders an internationalisation demo page whose content is entirely fixed markup. It shows a
 * breadcrumb, a card of language buttons above an empty demo paragraph, and a second card of
 * step-by-step configuration examples shown as code. This page imports no module of its own. After
 * the first interactive render it only calls the global loadConfig and loadApps functions, and no
 * code in this class handles the language buttons.
 */
using System.Threading.Tasks;
using PelveTix.Base.Server.Components.Layout.Partials;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Miscellaneous
{
    /// <summary>
    /// The route makes the page reachable only at this path. The local attribute gives it
    /// interactive server rendering, without which OnAfterRenderAsync would never run.
    /// </summary>
    [Route("/blazor/templates/misc-i18")]
    [RenderModeInteractiveServer]
    public class I18 : ComponentBase
    {
        #region Properties
        /// <summary>
        /// Set by dependency injection before any lifecycle method runs; it is the only service
        /// this page uses.
        /// </summary>
        [Inject] private IJSRuntime JsRuntime { get; set; }
        #endregion

        #region Methods

        #region BuildRenderTree
        /// <summary>
        /// Builds one container element that wraps a breadcrumb and two markup frames, using the
        /// fixed sequence numbers 0 to 7. Nothing here reads component state, so every render
        /// yields an identical tree and Blazor applies no DOM changes after the first render.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            builder.OpenComponent<PageBreadcrumb>(2);
            // The title is passed verbatim. The same text also appears as the first card's heading
            // inside the markup below, so changing one does not change the other.
            builder.AddComponentParameter(3, "Title", "i18support");
            builder.AddComponentParameter(4, "SubTitle", "Miscellaneous");
            builder.CloseComponent();
            // A whitespace-only frame between the breadcrumb and the first card.
            builder.AddMarkupContent(5, "\r\n\r\n    ");
            // First card. Each button carries a data-translator-lang code (en, hi, it, es, ru) and
            // an img marked data-translator-image. The paragraph with data-lang="demo-text" is
            // empty in this markup, so any text it shows is written on the client. Because the
            // card is one markup frame, text inserted there by script is not overwritten by later
            // renders of this component.
            builder.AddMarkupContent(6, "<div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">i18support</h4></div>\r\n\r\n\r\n        <div class=\"card-body\"><h5 class=\"mb-2\">You can change the language of demo text as well as the menu with simple function fire on\r\n                buttons click. Try it:</h5>\r\n\r\n            <div class=\"d-flex flex-wrap gap-2\"><button class=\"btn btn-light gap-1 d-inline-flex align-items-center\" data-translator-lang=\"en\"><img src=\"/base/inspinia-blazor/images/flags/us.svg\" alt=\"user-image\" class=\"me-1 rounded\" height=\"18\" data-translator-image> <span class=\"align-middle\">English</span></button>\r\n\r\n                <button class=\"btn btn-light gap-1 d-inline-flex align-items-center\" data-translator-lang=\"hi\"><img src=\"/base/inspinia-blazor/images/flags/in.svg\" alt=\"user-image\" class=\"me-1 rounded\" height=\"18\" data-translator-image> <span class=\"align-middle\">Hindi</span></button>\r\n\r\n                <button class=\"btn btn-light gap-1 d-inline-flex align-items-center\" data-translator-lang=\"it\"><img src=\"/base/inspinia-blazor/images/flags/it.svg\" alt=\"user-image\" class=\"me-1 rounded\" height=\"18\" data-translator-image> <span class=\"align-middle\">Italian</span></button>\r\n\r\n                <button class=\"btn btn-light gap-1 d-inline-flex align-items-center\" data-translator-lang=\"es\"><img src=\"/base/inspinia-blazor/images/flags/es.svg\" alt=\"user-image\" class=\"me-1 rounded\" height=\"18\" data-translator-image> <span class=\"align-middle\">Spanish</span></button>\r\n\r\n                <button class=\"btn btn-light gap-1 d-inline-flex align-items-center\" data-translator-lang=\"ru\"><img src=\"/base/inspinia-blazor/images/flags/ru.svg\" alt=\"user-image\" class=\"me-1 rounded\" height=\"18\" data-translator-image> <span class=\"align-middle\">Russian</span></button></div>\r\n\r\n            <h5 class=\"mt-3\">Example:</h5>\r\n\r\n            <div class=\"bg-light-subtle border border-dashed p-3 rounded-3\" style=\"height: 85px;\"><p class=\"mb-0\" data-lang=\"demo-text\"></p></div></div></div>\r\n\r\n    ");
            // Second card, documentation only. The JSON samples sit inside code blocks, and the
            // HTML samples are entity-escaped (&lt; and &gt;), so the browser shows them as text
            // instead of creating elements. The data-translator-lang links in the sample are
            // therefore not live buttons, and only the first card holds real ones.
            builder.AddMarkupContent(7, "<div class=\"card\"><div class=\"card-header\"><h5 class=\"card-title\">i18support Configuration</h5></div>\r\n\r\n        <div class=\"card-body\"><div class=\"mb-3\"><span class=\"badge badge-soft-success py-1 badge-label fs-base text-uppercase mb-2\">Step 1</span>\r\n\r\n                <p class=\"text-muted\">To enable i18n support in your application, you need to define all translatable\r\n                    text. The most effective way to do this is by storing the text in an external JSON file. For\r\n                    example:</p>\r\n\r\n                <div class=\"row\"><div class=\"col-md-4\"><h5>en.json</h5>\r\n                        <pre class=\"bg-light-subtle border border-dashed rounded\"><code class=\"language-javascript\">\r\n                                        {\r\n                                            \"dashboards\": \"Dashboards\",\r\n                                            \"dashboard-one\": \"Dashboard v.1\",\r\n                                            \"dashboard-two\": \"Dashboard v.2\"\r\n                                        }\r\n                                    </code></pre></div>\r\n\r\n                    <div class=\"col-md-4\"><h5>es.json</h5>\r\n                        <pre class=\"bg-light-subtle border border-dashed rounded\"><code class=\"language-javascript\">\r\n                                        {\r\n                                            \"dashboards\": \"Paneles\",\r\n                                            \"dashboard-one\": \"Panel v.1\",\r\n                                            \"dashboard-two\": \"Panel v.2\"\r\n                                        }\r\n                                    </code></pre></div>\r\n\r\n                    <div class=\"col-md-4\"><h5>ru.json</h5>\r\n                        <pre class=\"bg-light-subtle border border-dashed rounded\"><code class=\"language-javascript\">\r\n                                            {\r\n                                                \"dashboards\": \"Панели\",\r\n                                                \"dashboard-one\": \"Панель v.1\",\r\n                                                \"dashboard-two\": \"Панель v.2\"\r\n                                            }\r\n                                        </code></pre></div></div></div>\r\n\r\n            <div class=\"mb-3\"><span class=\"badge badge-soft-success py-1 badge-label fs-base text-uppercase mb-2\">Step 2</span>\r\n                <p class=\"text-muted\">\r\n                    Next you need to add html indicators in all place you want to use <code>data-lang</code>.\r\n                </p>\r\n                <pre class=\"bg-light-subtle border border-dashed rounded\"><code class=\"language-markup\">\r\n                                &lt;div&gt;\r\n                                    &lt;span data-lang=\"dashboards\"&gt; Dashboards &lt;/span&gt;\r\n                                    &lt;span data-lang=\"dashboard-one\"&gt; Dashboard v.1 &lt;/span&gt;\r\n                                    &lt;span data-lang=\"dashboard-two\"&gt; Dashboard v.2 &lt;/span&gt;\r\n                                &lt;/div&gt;\r\n                                </code></pre></div>\r\n\r\n            <div><span class=\"badge badge-soft-success py-1 badge-label fs-base text-uppercase mb-2\">Step 3</span>\r\n                <p class=\"text-muted\">\r\n                    After that if you want to change the language you just need to add buttons and fire the\r\n                    <code>selectedLanguage</code>.\r\n                </p>\r\n\r\n                <div class=\"row\"><div class=\"col-md-6\"><h5 class=\"mb-2\">HTML Code</h5>\r\n                        <pre class=\"bg-light-subtle border border-dashed rounded\"><code class=\"language-markup\">\r\n                                    &lt;a class=\"btn btn-light\" data-translator-lang=\"en\"&gt; Set EN language&lt;/a&gt;\r\n\r\n                                    &lt;a class=\"btn btn-light\" data-translator-lang=\"es\"&gt; Set ES language&lt;/a&gt;\r\n                                    </code></pre>\r\n\r\n                        <h5 class=\"mt-3 mb-2\">Javascript Code</h5>\r\n                        <pre class=\"bg-light-subtle border border-dashed rounded\"><code class=\"language-javascript\">\r\n                                        let selectedLanguage = \"en\";\r\n                                    </code></pre></div></div></div></div></div>");
            // Closes the container div opened with sequence 0.
            builder.CloseElement();
        }
        #endregion

        #region OnAfterRenderAsync
        /// <summary>
        /// Acts only on the first render, so the two calls run once per component instance. They
        /// are awaited in order, so loadConfig finishes before loadApps starts. A JSException from
        /// either call stops whatever follows it and propagates out of this method.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Resolved on the browser's global scope. No import precedes it here, so the
                // function must already be defined by script loaded elsewhere in the page.
                await JsRuntime.InvokeVoidAsync("loadConfig");
              
                await JsRuntime.InvokeVoidAsync("loadApps");
                
            }
        }
        #endregion




        #endregion
    }
}
