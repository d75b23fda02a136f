/*
 * Emits the static head content for a page: a charset declaration, a title, viewport, description,
 * keywords and author meta tags, and a favicon link. It has no parameters and no state, so its
 * output never changes between renders.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace PelveTix.Base.Server.Components.Layout.Partials;

public class TitleMeta : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The charset meta is emitted first because HTML requires the encoding declaration to
        // appear early in the document head, ahead of the other tags.
        builder.AddMarkupContent(0, "<meta charset=\"utf-8\">\r\n");
        // Everything after the charset goes out as one static markup block, so adding or changing
        // any tag means editing this string.
        builder.AddMarkupContent(1, "<title>&#64;Title | INSPINIA - Responsive Bootstrap 5 Admin Dashboard Template</title>\r\n<meta content=\"width=device-width, initial-scale=1\" name=\"viewport\">\r\n<meta content=\"Inspinia is the #1 best-selling admin dashboard template on Wrapmarket. Perfect for building CRM, CMS, project management tools, and custom web apps with clean UI, responsive design, and powerful features.\" name=\"description\">\r\n<meta content=\"Inspinia, admin dashboard, Wrapmarket, Wrapbootstrap, HTML template, Bootstrap admin, CRM template, CMS template, responsive admin, web app UI, admin theme, best admin template\" name=\"keywords\">\r\n<meta content=\"WebAppLayers\" name=\"author\">\r\n\r\n<link href=\"/base/inspinia-blazor/images/favicon.ico\" rel=\"shortcut icon\">");
    }
}
