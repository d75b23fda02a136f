/*
 * Renders a fixed page-heading block with a title and a breadcrumb trail. It takes no parameters
 * and reads no state, so every render emits the same markup.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace PelveTix.Base.Server.Components.Layout.Partials;

public class PageTitle : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The title and breadcrumb text are literal parts of this string, so changing what the
        // heading shows means editing this markup directly.
        builder.AddMarkupContent(0, "<div class=\"page-title-head d-flex align-items-center\"><div class=\"flex-grow-1\"><h4 class=\"page-main-title m-0\">&#64;title</h4></div>\r\n    <div class=\"text-end\"><ol class=\"breadcrumb m-0 py-0\"><li class=\"breadcrumb-item\"><a href=\"/javascript: void(0);\">Inspinia</a></li>\r\n            <li class=\"breadcrumb-item\"><a href=\"/javascript: void(0);\">&#64;SubTitle</a></li>\r\n            <li class=\"breadcrumb-item active\">&#64;Title</li></ol></div></div>");
    }
}
