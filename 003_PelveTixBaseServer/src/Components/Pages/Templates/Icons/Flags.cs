/*
 * Serves a flag listing page at the route below, made interactive on the server by the nested
 * render-mode attribute. BuildRenderTree emits a breadcrumb and fixed markup holding a search box
 * and a table with an empty body. After the first render, OnAfterRenderAsync imports a script
 * module and then calls three browser functions in turn; the markup ids are what those scripts can
 * target.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Icons
{
    [Route("/blazor/templates/icons-flags")]
    [Flags.__PrivateComponentRenderModeAttribute]
    public class Flags : ComponentBase
    {
        /// <summary>
        /// Holds the reference returned by the module import; it is assigned once, on the first
        /// render.
        /// </summary>
        private IJSObjectReference _module;

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The number passed to each builder call is a fixed sequence position the renderer
            // uses to diff renders, so each call site must keep its own constant number.
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "container-fluid");
            __builder.OpenComponent<PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(2);
            __builder.AddComponentParameter(3, "Title", "Flags");
            __builder.AddComponentParameter(4, "SubTitle", "Icons");
            __builder.CloseComponent();
            __builder.AddMarkupContent(5, "\r\n\r\n    ");
            // The ids countrySearch and flagTable and the empty tbody must stay as written,
            // because no rows are built here.
            __builder.AddMarkupContent(6, "<div class=\"row justify-content-center\"><div class=\"col-xxl-10\"><div class=\"card\"><div class=\"card-header justify-content-between\"><div><h4 class=\"card-title mb-1 d-flex align-items-center gap-2\">\r\n                            Flags Listing (SVG)\r\n                        </h4>\r\n                        <p class=\"mb-0 text-muted\">We offer a set of scalable SVG flags, perfect for language selectors\r\n                            and international content.</p></div>\r\n                    <div class=\"app-search\"><input type=\"search\" class=\"form-control\" placeholder=\"Search country...\" id=\"countrySearch\">\r\n                        <i data-lucide=\"search\" class=\"app-search-icon text-muted\"></i></div></div>\r\n\r\n                <div class=\"card-body\"><div class=\"table-responsive\"><table id=\"flagTable\" class=\"table table-bordered align-middle text-center w-100\"><thead><tr class=\"fs-xxs\"><th>Flag</th>\r\n                                    <th>Country Name</th>\r\n                                    <th>Path</th>\r\n                                    <th>Flag</th>\r\n                                    <th>Country Name</th>\r\n                                    <th>Path</th></tr></thead>\r\n                            <tbody></tbody></table></div></div></div></div></div>");
            __builder.CloseElement();
        }

        #pragma warning restore 1998
        #nullable restore
        private sealed class __PrivateComponentRenderModeAttribute : global::Microsoft.AspNetCore.Components.RenderModeAttribute
        {
#pragma warning disable CS8825 // Return type must be at most as visible as the property
            private static global::Microsoft.AspNetCore.Components.IComponentRenderMode ModeImpl {get;} = (global::Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveServer);
#pragma warning restore CS8825 // Return type must be at most as visible as the property

            public override global::Microsoft.AspNetCore.Components.IComponentRenderMode Mode => ModeImpl;
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Limiting this to the first render imports the module once; later renders skip the
            // script calls.
            if (firstRender)
            {
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>(
                    "import", "/base/inspinia-blazor/js/templates/flags-listing.js");

                // Each call is awaited, so the three functions run in this order and only after
                // the import has completed.
                await JsRuntime.InvokeVoidAsync("loadFlagListing");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// The framework sets this before rendering; the null! initializer only silences the
        /// nullability warning.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; } = null!;
    }
}
