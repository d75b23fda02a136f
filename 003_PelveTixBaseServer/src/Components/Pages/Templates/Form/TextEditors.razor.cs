/*
 * Serves a page with three rich-text editor demos: two Quill containers and one Summernote
 * container, held as fixed HTML and started by JavaScript. BuildRenderTree writes the HTML as a
 * single block. After the first render, OnAfterRenderAsync loads the Summernote and Quill scripts
 * and calls their set-up functions in a fixed order. The attribute class nested at the bottom
 * makes the page run in interactive server mode, which this JavaScript interop needs.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Form;

/// <summary>
/// The route makes this component a routable page, and the attribute on the next line uses the
/// nested class below to choose interactive server rendering.
/// </summary>
[Route("/blazor/templates/form-text-editors")]
[InteractiveServerRenderMode]
public class TextEditors : ComponentBase
{
    /// <summary>
    /// The same editor body is inserted twice into Markup, once into each Quill container, so
    /// editing this constant changes both demos.
    /// </summary>
    private const string EditorContent =
        "<h3>A powerful and responsive admin dashboard template built on Bootstrap.</h3>\r\n" +
        "                        <p><br></p>\r\n" +
        "                        <ul><li>\r\n" +
        "                                Fully responsive layout with a sleek and modern design.\r\n" +
        "                            </li>\r\n" +
        "                            <li>\r\n" +
        "                                Multiple pre-built pages such as login, registration, dashboard, charts, tables, and\r\n" +
        "                                more.\r\n" +
        "                            </li>\r\n" +
        "                            <li>\r\n" +
        "                                Includes various components like modals, alerts, navigation menus, etc.\r\n" +
        "                            </li>\r\n" +
        "                            <li>\r\n" +
        "                                Easy to customize and extend to suit your project’s needs.\r\n" +
        "                            </li>\r\n" +
        "                            <li>\r\n" +
        "                                Built with Bootstrap 5x, ensuring compatibility with a wide range of devices.\r\n" +
        "                            </li></ul>\r\n" +
        "                        <p><br></p>\r\n" +
        "                        <p>\r\n" +
        "                            Inspinia Admin is the perfect choice for your next admin project. Get started today and\r\n" +
        "                            create a stunning interface for your application.\r\n" +
        "                        </p></div>";

    /// <summary>
    /// The page is one constant string that holds no runtime values, so every render produces
    /// identical output. The ids snow-editor and bubble-editor and the class summernote are what
    /// tell the three editor containers apart.
    /// </summary>
    private const string Markup =
        "<div class=\"container\"><div class=\"row mt-3\"><div class=\"col-12\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Quilljs</h4></div>\r\n" +
        "\r\n" +
        "                <div class=\"card-body\"><p class=\"text-muted mb-2\">\r\n" +
        "                        Quill is a modern WYSIWYG editor built for compatibility and extensibility\r\n" +
        "                    </p>\r\n" +
        "\r\n" +
        "                    <a class=\"btn btn-link p-0 fw-semibold\" href=\"https://quilljs.com/\" target=\"_blank\">\r\n" +
        "                        Quilljs on View Official Website\r\n" +
        "                        <i class=\"ti ti-chevron-right ms-1\"></i></a></div>\r\n" +
        "\r\n" +
        "                <div class=\"border-top border-dashed\"></div>\r\n" +
        "\r\n" +
        "                <div class=\"card-body\"><h5 class=\"card-title mb-2\">Snow Editor</h5>\r\n" +
        "                    <p class=\"text-muted\">Snow is a clean, flat toolbar theme.</p>\r\n" +
        "\r\n" +
        "\r\n" +
        "                    <div id=\"snow-editor\" style=\"height: 300px;\">" + EditorContent + "</div>\r\n" +
        "\r\n" +
        "                <div class=\"border-top border-dashed\"></div>\r\n" +
        "\r\n" +
        "                <div class=\"card-body\"><h5 class=\"card-title mb-2\">Bubble Editor</h5>\r\n" +
        "\r\n" +
        "                    <p class=\"text-muted\">Bubble is a simple tooltip based theme.</p>\r\n" +
        "\r\n" +
        "                    <div id=\"bubble-editor\" style=\"height: 300px;\">" + EditorContent + "</div></div> \r\n" +
        "\r\n" +
        "            <div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Summernote</h4></div>\r\n" +
        "\r\n" +
        "                <div class=\"card-body\"><p class=\"text-muted mb-2\">\r\n" +
        "                        Summernote is a JavaScript library that helps you create WYSIWYG editors with a simple and\r\n" +
        "                        easy-to-use interface. Summernote is licensed under MIT and maintained by the community.\r\n" +
        "                    </p>\r\n" +
        "\r\n" +
        "                    <a class=\"btn btn-link p-0 fw-semibold mb-3\" href=\"https://summernote.org/\" target=\"_blank\">\r\n" +
        "                        Summernote on View Official Website\r\n" +
        "                        <i class=\"ti ti-chevron-right ms-1\"></i></a>\r\n" +
        "\r\n" +
        "                    <div class=\"summernote\"><h4>Inspinia Admin - Modern Admin Dashboard</h4>\r\n" +
        "                        Inspinia Admin is a powerful and feature-rich Bootstrap-based admin template designed to help\r\n" +
        "                        you build stunning and functional dashboards. It provides a clean, responsive, and easy-to-use\r\n" +
        "                        interface for managing data and providing insights. With numerous components and options, it is\r\n" +
        "                        perfect for building any type of web application.\r\n" +
        "                        <strong>Inspinia Admin</strong> includes everything you need to start building your next\r\n" +
        "                        project, from user management to charts, tables, and much more. It’s optimized for performance\r\n" +
        "                        and mobile responsiveness, ensuring a smooth experience on any device.\r\n" +
        "                        <br>\r\n" +
        "                        <br>\r\n" +
        "                        <ul><li>Fully responsive layout</li>\r\n" +
        "                            <li>Customizable UI components</li>\r\n" +
        "                            <li>Built on Bootstrap 4</li>\r\n" +
        "                            <li>Multiple ready-to-use pages</li></ul></div></div></div></div></div></div>";

    /// <summary>
    /// Blazor fills this property through dependency injection before the lifecycle methods run, so
    /// OnAfterRenderAsync can use it without a null check.
    /// </summary>
    [Inject]
    private IJSRuntime JsRuntime { get; set; }
    /// <summary>
    /// This field holds the module reference from the most recent import call.
    /// </summary>
    private IJSObjectReference _module;

    /// <summary>
    /// Overrides rendering directly rather than using a .razor template, so the whole page comes
    /// from this one call.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The string is added as a single raw markup frame with the fixed sequence number 0.
        // Blazor inserts it as HTML and does not turn it into child components. Because the string
        // never changes, later renders find no difference and leave the DOM the scripts have
        // changed alone.
        builder.AddMarkupContent(0, Markup);
    }

    /// <summary>
    /// This method runs after the rendered HTML is in the browser DOM, so the editor containers
    /// exist by the time the scripts run.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The check limits set-up to the first render of each component instance. Without it,
        // every later render would call the loaders again on elements that are already set up.
        if (firstRender)
        {
            // Each import is awaited before its loader is called, so the Summernote loader runs
            // only after its script has finished importing.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/form-summernote.js");
            await JsRuntime.InvokeVoidAsync("loadSummernote");
            // The same sequence is repeated for Quill, and this second import replaces the
            // reference held in _module.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/form-quilljs.js");
            await JsRuntime.InvokeVoidAsync("loadQuill");
            // These two calls come last, after both editor scripts have been imported and their
            // loaders have run.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// This nested subclass lets the page declare its render mode with a short attribute name. Its
    /// only member returns the built-in InteractiveServer mode.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
