/*
 * Emits a style block and a script that make the right column of a two-column layout as tall as
 * the left one, inside a container whose id is the string model followed by -container. The model
 * is spliced into every CSS selector and into a JavaScript function name: for a model of orders,
 * selectors start with #orders-container and the function is ordersAdjustRightDivHeight. Distinct
 * model strings therefore let several layouts share a page. The script sets the height while the
 * page is parsed, on load and on resize, and 10 ms after a tab click inside the container.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using PelveTix.Shared.Core;
    using PelveTix.Shared.Server;
    using PelveTix.Shared.Server.Configuration;
    using PelveTix.Base.Server;
    using PelveTix.Base.Server.Jobs;
    using PelveTix.Base.Server.Models;
    #line default
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"e509dc754500d8c36aed369dc5a3cdfdae2ba6baff1bc3ff8100d59f1e7e19b4", @"/Areas/Admin/Views/Shared/Components/TwoColumnRightSideAdjusting/Default.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"e235527e3f428396c87b2a4dc54bc2ffceed4f918c3c017ffac17dacd7f5838a", @"/Areas/Admin/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Areas/Admin/Views/Shared/Components/TwoColumnRightSideAdjusting/Default.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Areas_Admin_Views_Shared_Components_TwoColumnRightSideAdjusting_Default : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<string>
    {
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Write HTML-encodes the model. It must be text that is valid both in a CSS id
            // selector and at the start of a JavaScript function name, such as plain letters and
            // digits, or the style and script break.
            WriteLiteral("\r\n\r\n<style>\r\n    #");
#nullable restore
#line 2 "/Areas/Admin/Views/Shared/Components/TwoColumnRightSideAdjusting/Default.cshtml"
Write(Model);

#line default
#line hidden
#nullable disable
            // The ibox inside the right column scrolls its own overflow and drops its bottom
            // margin, so content taller than the assigned height scrolls instead of spilling past
            // it.
            WriteLiteral("-container .adjusting-right-div .ibox {\r\n        overflow: auto;\r\n        margin-bottom: 0;\r\n    }\r\n    \r\n    ");
            // At viewport widths of 1199 pixels and above, the container becomes a flex row with
            // the columns side by side. Below that width they stack, but the script still sets the
            // right column's height.
            WriteLiteral("@media screen and (min-width: 1199px) {\r\n        #");
#nullable restore
#line 8 "/Areas/Admin/Views/Shared/Components/TwoColumnRightSideAdjusting/Default.cshtml"
          Write(Model);

#line default
#line hidden
#nullable disable
            WriteLiteral("-container {\r\n            display: flex\r\n        }\r\n    }\r\n\r\n    #");
#nullable restore
#line 13 "/Areas/Admin/Views/Shared/Components/TwoColumnRightSideAdjusting/Default.cshtml"
Write(Model);

#line default
#line hidden
#nullable disable
            // The right column and its ibox are flex columns, and the ibox and its content area
            // grow, so the content stretches to fill whatever height the script assigns.
            WriteLiteral("-container .adjusting-right-div {\r\n        display: flex; flex-direction: column;\r\n    }\r\n\r\n    #");
#nullable restore
#line 17 "/Areas/Admin/Views/Shared/Components/TwoColumnRightSideAdjusting/Default.cshtml"
Write(Model);

#line default
#line hidden
#nullable disable
            WriteLiteral("-container .adjusting-right-div .ibox {\r\n        display: flex; flex-grow: 1; flex-direction: column\r\n    }\r\n\r\n    #");
#nullable restore
#line 21 "/Areas/Admin/Views/Shared/Components/TwoColumnRightSideAdjusting/Default.cshtml"
Write(Model);

#line default
#line hidden
#nullable disable
            WriteLiteral("-container .adjusting-right-div .ibox .ibox-content{\r\n        flex-grow: 1;\r\n    }\r\n</style>\r\n\r\n<script>\r\n    $('#");
#nullable restore
#line 27 "/Areas/Admin/Views/Shared/Components/TwoColumnRightSideAdjusting/Default.cshtml"
Write(Model);

#line default
#line hidden
#nullable disable
            // Only clicks on li elements inside .nav-tabs within this container trigger a
            // recalculation, and they are bound through jQuery when the script runs. The 10 ms
            // timeout lets the chosen tab be shown first, so the left column is measured with its
            // new content.
            WriteLiteral("-container .nav-tabs li').click(function(){\r\n        setTimeout(function(){\r\n            ");
#nullable restore
#line 29 "/Areas/Admin/Views/Shared/Components/TwoColumnRightSideAdjusting/Default.cshtml"
       Write(Model);

#line default
#line hidden
#nullable disable
            WriteLiteral("adjustRightDivHeight('#");
#nullable restore
#line 29 "/Areas/Admin/Views/Shared/Components/TwoColumnRightSideAdjusting/Default.cshtml"
                                         Write(Model);

#line default
#line hidden
#nullable disable
            WriteLiteral("-container');\r\n        }, 10);\r\n    });\r\n\r\n    function ");
#nullable restore
#line 33 "/Areas/Admin/Views/Shared/Components/TwoColumnRightSideAdjusting/Default.cshtml"
Write(Model);

#line default
#line hidden
#nullable disable
            // Takes offsetHeight of the first .ibox inside .guiding-left-div, padding and borders
            // included, and assigns it in pixels to the first .adjusting-right-div; a left box 640
            // px tall gives the right column height 640px. Both selectors must match, because
            // querySelector returns null for a missing element and reading offsetHeight or style
            // from it throws.
            WriteLiteral("adjustRightDivHeight(parentId) {\r\n        const leftDiv = document.querySelector(parentId + ' .guiding-left-div .ibox');\r\n        const rightDiv = document.querySelector(parentId + ' .adjusting-right-div');\r\n        // Get the height of the left div\r\n        const leftDivHeight = leftDiv.offsetHeight;\r\n       \r\n        // Set the height of the right div to match the left div\r\n        rightDiv.style.height = leftDivHeight + 'px';\r\n    }\r\n\r\n    ");
#nullable restore
#line 41 "/Areas/Admin/Views/Shared/Components/TwoColumnRightSideAdjusting/Default.cshtml"
Write(Model);

#line default
#line hidden
#nullable disable
            // This call runs while the script is parsed, so both columns must already be in the
            // DOM above this fragment. The load and resize handlers are added with
            // addEventListener, so handlers set earlier, and those of other instances on the
            // same page, remain.
            WriteLiteral("adjustRightDivHeight('#");
#nullable restore
#line 41 "/Areas/Admin/Views/Shared/Components/TwoColumnRightSideAdjusting/Default.cshtml"
                                   Write(Model);

#line default
#line hidden
#nullable disable
            WriteLiteral("-container');\r\n\r\n    window.addEventListener('load', function() {\r\n        ");
#nullable restore
#line 44 "/Areas/Admin/Views/Shared/Components/TwoColumnRightSideAdjusting/Default.cshtml"
   Write(Model);

#line default
#line hidden
#nullable disable
            WriteLiteral("adjustRightDivHeight('#");
#nullable restore
#line 44 "/Areas/Admin/Views/Shared/Components/TwoColumnRightSideAdjusting/Default.cshtml"
                                   Write(Model);

#line default
#line hidden
#nullable disable
            WriteLiteral("-container');\r\n    });\r\n\r\n    // Recalculate height when the window is resized\r\n    window.addEventListener('resize', function() {\r\n        ");
#nullable restore
#line 48 "/Areas/Admin/Views/Shared/Components/TwoColumnRightSideAdjusting/Default.cshtml"
   Write(Model);

#line default
#line hidden
#nullable disable
            WriteLiteral("adjustRightDivHeight('#");
#nullable restore
#line 48 "/Areas/Admin/Views/Shared/Components/TwoColumnRightSideAdjusting/Default.cshtml"
                                   Write(Model);

#line default
#line hidden
#nullable disable
            WriteLiteral("-container');\r\n    });\r\n\r\n</script>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// RazorInject properties are filled from dependency injection when the page is activated;
        /// Html is typed to string to match the page model.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public PelveTix.Shared.Server.Configuration.AppSettings AppSettings { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Hosting.IWebHostEnvironment HostingEnvironment { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<string> Html { get; private set; }
    }
}
#pragma warning restore 1591
