/*
 * Renders a favicon badge demo page that documents Tinycon usage in a code sample and offers four
 * demo links. After the first interactive render it imports misc-tinycon.js and then calls
 * loadMiscTinycon, loadConfig and loadApps in sequence. The C# side passes no values to the
 * script, so every badge number and colour shown lives in the markup text or in the script.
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
    /// The route makes the page reachable only at this path. Interactive server rendering is what
    /// lets the after-render interop run.
    /// </summary>
    [Route("/blazor/templates/misc-live-favicon")]
    [RenderModeInteractiveServer]
    public class LiveFavicon : ComponentBase
    {
        #region Fields

        /// <summary>
        /// Holds the imported module reference. It stays null until the first render's import
        /// completes.
        /// </summary>
        private IJSObjectReference? _module;

        #endregion

        #region Properties
        /// <summary>
        /// Injected before OnAfterRenderAsync runs.
        /// </summary>
        [Inject] private IJSRuntime JsRuntime { get; set; }
        #endregion

        #region Methods

        #region BuildRenderTree
        /// <summary>
        /// Builds one container with a breadcrumb and a single markup card, using constant sequence
        /// numbers so diffs stay stable.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Live Favicon");
            builder.AddComponentParameter(4, "SubTitle", "Miscellaneous");
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\r\n\r\n    ");
            // The Tinycon snippet sits inside pre/code, so it is displayed, not executed. The demo
            // links have href="#" and the ids iconExample1 to iconExample4. No handler for them
            // exists in this class, so a click only navigates to the fragment unless client script
            // intercepts it.
            builder.AddMarkupContent(6, "<div class=\"row\"><div class=\"col-lg-12\"><div class=\"card\"><div class=\"card-header\"><h5 class=\"card-title\">Favicon Notification (Tinycon Alternative)</h5>\r\n\r\n                    <div class=\"card-action\"><a href=\"#!\" class=\"card-action-item\" data-action=\"card-toggle\"><i class=\"ti ti-chevron-up\"></i></a>\r\n                        <a href=\"#!\" class=\"card-action-item\" data-action=\"code-collapse\"><i class=\"ti ti-code\"></i></a></div></div>\r\n\r\n                <div class=\"code-body\"><pre><code class=\"language-javascript\">\r\n                // Set the badge number\r\n                Tinycon.setBubble(6);\r\n                \r\n                // Customize appearance\r\n                Tinycon.setOptions({\r\n                    width: 7,\r\n                    height: 9,\r\n                    font: '10px Arial',\r\n                    colour: '#ffffff',\r\n                    background: '#549A2F',\r\n                    fallback: true\r\n                });\r\n                </code></pre></div>\r\n\r\n                <div class=\"card-body\"><strong>Display Notifications on Favicon</strong>\r\n                    <p>\r\n                        Tinycon is a small library that lets you add dynamic notifications to the browser tab favicon.\r\n                        You can show badge counts, change icon colors, and provide visual alerts when the user’s\r\n                        attention is needed.\r\n                    </p>\r\n\r\n                    <p>\r\n                        For browsers that don’t support canvas or dynamic favicons, Tinycon automatically falls back to\r\n                        updating the document title with a count.\r\n                    </p>\r\n\r\n                    <div class=\"text-center p-3\"><a href=\"#\" class=\"btn btn-light\" id=\"iconExample1\">Set Icon to 1</a>\r\n                        <a href=\"#\" class=\"btn btn-light\" id=\"iconExample2\">Set Icon to 1000</a>\r\n                        <a href=\"#\" class=\"btn btn-light\" id=\"iconExample3\">Set Icon to \"In\"</a>\r\n                        <a href=\"#\" class=\"btn btn-primary\" id=\"iconExample4\">Set Icon with Custom Color</a></div>\r\n\r\n                    <h4> Options </h4>\r\n                    <p>Tinycon supports the following customization options:</p>\r\n                    <ul><li><strong>width</strong>: Width of the badge bubble</li>\r\n                        <li><strong>height</strong>: Height of the badge bubble</li>\r\n                        <li><strong>font</strong>: CSS font style for the badge text</li>\r\n                        <li><strong>colour</strong>: Text color inside the badge</li>\r\n                        <li><strong>background</strong>: Background color of the badge</li>\r\n                        <li><strong>fallback</strong>: Show count in page title if favicon updates aren't supported</li>\r\n                        <li><strong>abbreviate</strong>: Shorten large numbers (e.g., 1000 → 1k)</li></ul></div></div></div></div>");
            builder.CloseElement();
        }
        #endregion

        #region OnAfterRenderAsync
        /// <summary>
        /// Runs the setup once, on the first interactive render.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // The import is awaited first, so the module is loaded and evaluated before
                // loadMiscTinycon is looked up on the global scope.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/misc-tinycon.js");

                // Page-specific setup runs before loadConfig and loadApps. A failure here throws
                // out of the method and skips both later calls.
                await JsRuntime.InvokeVoidAsync("loadMiscTinycon");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
                
            }
        }
        #endregion




        #endregion
    }
}
