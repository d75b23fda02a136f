/*
 * Defines a routed Blazor page that shows a breadcrumb and a set of responsive video embed cards,
 * rendered with interactive server render mode. The page body is a single static HTML string,
 * built once from four cards produced by EmbedCard for the 21:9, 1:1, 16:9 and 4:3 ratios.
 * BuildRenderTree writes that string as raw markup after the breadcrumb. After the first render
 * only, the page calls two JavaScript functions.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Ui;

[Route("/blazor/templates/ui-videos")]
[Videos.InteractiveServerRenderMode]
public class Videos : ComponentBase
{
    /// <summary>
    /// Each card's heading uses the colon form of the ratio and its CSS class uses the x form, so
    /// "16:9" and "16x9" yield the heading "Responsive embed video 16:9" and the class "ratio
    /// ratio-16x9".
    /// </summary>
    private static readonly string ContentMarkup =
        "<div class=\"container-xl\"><div class=\"row\"><div class=\"col-xl-12\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Embed Videos</h4></div>\r\n\r\n" +
        "                <div class=\"card-body\"><p class=\"text-muted mb-2\">\r\n" +
        "                        Use generated pseudo elements to make an element maintain the aspect ratio of your choosing.\r\n" +
        "                        Perfect for responsively handling video or slideshow embeds based on the width of the parent.\r\n" +
        "                    </p>\r\n\r\n" +
        "                    <a class=\"btn btn-link p-0 fw-semibold\" href=\"https://getbootstrap.com/docs/5.3/helpers/ratio/\" target=\"_blank\">\r\n" +
        "                        Ratios on Bootstrap\r\n" +
        "                        <i class=\"ti ti-chevron-right ms-1\"></i></a></div></div></div> \r\n\r\n" +
        "        <div class=\"col-xl-6\">" +
        EmbedCard("21:9", "21x9", null) +
        " \r\n\r\n            " +
        EmbedCard("1:1", "1x1", null) +
        "</div> \r\n\r\n" +
        "        <div class=\"col-xl-6\">" +
        EmbedCard("16:9", "16x9", null) +
        " \r\n\r\n            " +
        EmbedCard("4:3", "4x3", "embed-1-code") +
        "</div></div></div>";

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// Sequence numbers are fixed literals so the renderer's diff can match frames between renders,
    /// and they must stay unique and stable if lines are added.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");
        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Videos");
        builder.AddComponentParameter(4, "SubTitle", "UI");
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(5, "\r\n\r\n\r\n");
        // The string is inserted as raw markup without escaping, which is why the code sample
        // inside each card is written with entities such as &lt; so that it shows as text.
        builder.AddMarkupContent(6, ContentMarkup);
    }

    /// <summary>
    /// The calls are awaited in order, so loadApps starts only after loadConfig completes, and a
    /// failure in either propagates out of this method.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }

    }

    /// <summary>
    /// With a null codeBodyId the code-body div gets no id attribute; with "embed-1-code" it
    /// becomes id="embed-1-code".
    /// </summary>
    private static string EmbedCard(string title, string ratio, string? codeBodyId)
    {
        string codeBodyStart = codeBodyId is null
            ? "<div class=\"code-body\">"
            : "<div class=\"code-body\" id=\"" + codeBodyId + "\">";

        return
            "<div class=\"card\"><div class=\"card-header\"><div class=\"flex-grow-1\"><h4 class=\"card-title\">Responsive embed video " + title + "</h4></div>\r\n" +
            "                    <div class=\"card-action\"><a href=\"#!\" class=\"card-action-item\" data-action=\"card-toggle\"><i class=\"ti ti-chevron-up\"></i></a>\r\n" +
            "                        <a href=\"#!\" class=\"card-action-item\" data-action=\"code-collapse\"><i class=\"ti ti-code\"></i></a></div></div>\r\n" +
            "                " + codeBodyStart + "<pre class=\"language-markup\"><span class=\"language-markup\">\r\n" +
            "                                        &lt;div class=&quot;ratio ratio-" + ratio + "&quot;&gt;\r\n" +
            "                                            &lt;iframe src=&quot;https://www.youtube.com/embed/PrUxWZiQfy4?autohide=0&amp;showinfo=0&amp;controls=0&quot;&gt;&lt;/iframe&gt;\r\n" +
            "                                        &lt;/div&gt;\r\n" +
            "                                    </span></pre></div> \r\n" +
            "                <div class=\"card-body\"><div class=\"ratio ratio-" + ratio + "\"><iframe src=\"https://www.youtube.com/embed/zpOULjyy-n8?rel=0\"></iframe></div></div></div>";
    }

    /// <summary>
    /// Nesting the attribute lets the page apply InteractiveServer mode as
    /// [Videos.InteractiveServerRenderMode], with the Attribute suffix dropped.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
