/*
 * Renders an idle timer demo page: a breadcrumb and one fixed markup card containing a hidden
 * alert, explanatory text and two Bootstrap toasts. After the first interactive render,
 * OnAfterRenderAsync imports the page's JS module and calls loadIdleTimer, loadConfig and loadApps
 * in that order. The C# side holds no timers and tracks no activity. The idle-alert class and the
 * backToast and liveToast ids are plain DOM hooks in the markup.
 */
using System.Threading.Tasks;
using PelveTix.Base.Server.Components.Layout.Partials;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Miscellaneous
{
    [Route("/blazor/templates/misc-idle-timer")]
    [RenderModeInteractiveServer]
    public class IdleTimer : ComponentBase
    {
        #region Fields

        /// <summary>
        /// Module reference returned by the dynamic import. It is null until the first interactive
        /// render and is assigned once.
        /// </summary>
        private IJSObjectReference? _module;

        #endregion

        #region Properties
        /// <summary>
        /// Injected before lifecycle methods run, so it is ready for the interop calls in
        /// OnAfterRenderAsync.
        /// </summary>
        [Inject] private IJSRuntime JsRuntime { get; set; }
        #endregion

        #region Methods

        #region BuildRenderTree
        /// <summary>
        /// Uses the same fixed sequence numbers as the other pages. The output never depends on
        /// state, so re-renders leave the DOM untouched.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Idle Timer");
            builder.AddComponentParameter(4, "SubTitle", "Miscellaneous");
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\r\n\r\n    ");
            // The alert starts with d-none, so it stays hidden until something removes that class,
            // and the two toasts are inert markup until shown. The "5 seconds" in the heading is
            // display text only, not a value this class passes anywhere.
            builder.AddMarkupContent(6, "<div class=\"row justify-content-center\"><div class=\"col-xxl-10\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Idle Timer Plugin</h4></div>\r\n                <div class=\"card-body\"><div class=\"alert alert-danger d-none idle-alert\" role=\"alert\">\r\n                        Your session has expired. Please move your mouse to resume your activity.\r\n                    </div>\r\n\r\n                    <p class=\"text-muted\">\r\n                        The Idle Timer plugin allows you to monitor user activity on the page. Idle is defined as a lack\r\n                        of mouse movement, scrolling, or keyboard input.\r\n                    </p>\r\n\r\n                    <div class=\"text-center p-3 h-200\"><i class=\"ti ti-hand-finger fs-36 mb-3 d-block\"></i>\r\n                        <h3 class=\"fst-italic\">Please stay idle for 5 seconds</h3></div>\r\n\r\n                    <p class=\"mb-0\">\r\n                        You can instantiate the timer either statically or on a specific element. Element-bound timers\r\n                        will only track activity within that element, whereas global timers will monitor activity on the\r\n                        entire page. To set up page-level activity, you can initialize the timer on\r\n                        <code>document</code>, <code>document.documentElement</code>, or <code>document.body</code>.\r\n                        The initialization returns a jQuery object, allowing for method chaining.\r\n                    </p>\r\n\r\n                    <div class=\"toast-container position-fixed top-0 end-0 p-3\"><div id=\"backToast\" class=\"toast shadow-lg text-bg-success border-success\" role=\"alert\" aria-live=\"assertive\" aria-atomic=\"true\"><div class=\"toast-header text-bg-success border-success\"><strong class=\"me-auto\">Welcome Back</strong>\r\n                                <small>Now</small>\r\n                                <button type=\"button\" class=\"btn-close btn-close-white\" data-bs-dismiss=\"toast\" aria-label=\"Close\"></button></div>\r\n                            <div class=\"toast-body fst-italic\">\r\n                                We missed you! Welcome back!\r\n                            </div></div>\r\n\r\n                        \r\n                        <div id=\"liveToast\" class=\"toast shadow-lg text-bg-warning border-warning\" role=\"alert\" aria-live=\"assertive\" aria-atomic=\"true\"><div class=\"toast-header text-bg-warning border-warning\"><img src=\"/base/inspinia-blazor/images/logo-sm.png\" class=\"rounded me-2\" height=\"20\" alt=\"...\">\r\n                                <strong class=\"me-auto\">Idle Alert</strong>\r\n                                <small>Just now</small>\r\n                                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"toast\" aria-label=\"Close\"></button></div>\r\n                            <div class=\"toast-body fst-italic\">\r\n                                You've been inactive for too long. Please interact with the page to continue.\r\n                            </div></div></div></div></div></div></div>");
            builder.CloseElement();
        }
        #endregion

        #region OnAfterRenderAsync
        /// <summary>
        /// Only the first render imports and initialises, which avoids re-running setup on later
        /// renders.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // The import is awaited before the global calls below, so the module has been
                // fetched and evaluated before loadIdleTimer is looked up.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/misc-idle-timer.js");

                // Called by global name rather than through _module. If it throws, the await
                // rethrows here and loadConfig and loadApps do not run.
                await JsRuntime.InvokeVoidAsync("loadIdleTimer");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
                
            }
        }
        #endregion




        #endregion
    }
}
