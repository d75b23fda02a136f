/*
 * Renders a page with a breadcrumb and one placeholder card, then sets three attributes through
 * script after the first render to switch the browser page to a top-navigation layout with a dark
 * top bar and light menu. BuildRenderTree emits the markup. OnAfterRenderAsync awaits each script
 * call in turn, so the attribute writes finish before the shared loadConfig and loadApps calls
 * run.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Layouts
{
    [Route("/blazor/layouts/horizontal")]
    [InteractiveServerRenderMode]
    public class Horizontal : ComponentBase
    {
        [Inject] private IJSRuntime JsRuntime { get; set; } = default!;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageBreadcrumb>(0);
            // Parameters are matched to PageBreadcrumb by name at run time, so a misspelled name
            // fails when the parameters are set, not at compile time.
            builder.AddComponentParameter(1, "SubTitle", "Layouts");
            builder.AddComponentParameter(2, "Title", "Horizontal");
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");
            builder.AddMarkupContent(4, "<div class=\"row\"><div class=\"col-12\"><div class=\"card\"><div class=\"card-body text-center\"><h4 class=\"m-0\">Your custom content here</h4></div></div></div></div>");
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Only the first render makes these calls, so later re-renders do not reapply them. If
            // any call throws, the calls after it do not run.
            if (firstRender)
            {
                await JsRuntime.InvokeVoidAsync("updateHtmlAttributes", "data-layout", "topnav");
                await JsRuntime.InvokeVoidAsync("updateHtmlAttributes", "data-topbar-color", "dark");
                await JsRuntime.InvokeVoidAsync("updateHtmlAttributes", "data-menu-color", "light");

                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Supplies InteractiveServer as the page's render mode. Without an interactive mode
        /// OnAfterRenderAsync would not run and none of the script calls would be made.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
