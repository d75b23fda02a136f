using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth3
{
    [Layout(typeof(BaseLayout))]
    [Route("/blazor/templates/auth-3-sign-up")]
    [SignUp.InteractiveServerRenderMode]
    public class SignUp : ComponentBase
    {
        /// <summary>
        /// Module reference from the dynamic import; null until the first interactive render has
        /// awaited it.
        /// </summary>
        private IJSObjectReference _module;
        /// <summary>
        /// Computed once per instance from the server clock.
        /// </summary>
        public string FullYear = DateTime.Now.Year.ToString();
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Same shape as the sign-in page: six opened elements and six closes, with sequence
        /// numbers 0 to 19 tied to their call sites.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "auth-box p-0 w-100");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row w-100 g-0");
            builder.AddMarkupContent(4,
                "<div class=\"col\"><div class=\"h-100 position-relative card-side-img rounded-0 overflow-hidden\">" +
                "<div class=\"p-4 card-img-overlay auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>\r\n\r\n        ");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "col-md-auto");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "card auth-box-form border-0 mb-0");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "card-body min-vh-100 d-flex flex-column justify-content-center");
            builder.AddMarkupContent(11,
                "<div class=\"auth-brand mb-0 text-center\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n" +
                "                        <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a></div>\r\n\r\n" +
                "                    ");
            // The data-password="bar" marker and the empty password-bar div get no content from
            // the server; anything drawn into them must come from client script. The "8+
            // characters" hint is plain text, and nothing in this component enforces it.
            builder.AddMarkupContent(12,
                "<div class=\"mt-auto text-center\"><h4 class=\"fw-bold\">Register to IN+</h4>\r\n" +
                "                        <p class=\"text-muted auth-sub-text mx-auto\">Let’s get you Sign Up. Enter your email and password\r\n" +
                "                            to continue.</p>\r\n\r\n" +
                "                        <form class=\"mt-4\"><div class=\"mb-3\"><div class=\"input-group\"><input type=\"text\" class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" id=\"userName\" placeholder=\"Enter name\" required></div></div>\r\n\r\n" +
                "                            <div class=\"mb-3\"><div class=\"input-group\"><input type=\"email\" class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" id=\"userEmail\" placeholder=\"Enter email\" required></div></div>\r\n\r\n" +
                "                            <div class=\"mb-3\" data-password=\"bar\"><div class=\"input-group\"><input type=\"password\" class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" id=\"userPassword\" placeholder=\"Enter password\" required></div>\r\n" +
                "                                <div class=\"password-bar my-2\"></div>\r\n" +
                "                                <p class=\"text-muted fs-xs mb-0\">Use 8+ characters with letters, numbers & symbols.</p></div>\r\n\r\n" +
                "                            <div class=\"d-flex justify-content-between align-items-center mb-3\"><div class=\"form-check\"><input class=\"form-check-input form-check-input-light fs-14\" type=\"checkbox\" id=\"termAndPolicy\">\r\n" +
                "                                    <label class=\"form-check-label\" for=\"termAndPolicy\">Agree the Terms & Policy</label></div></div>\r\n\r\n" +
                "                            <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Create Account</button></div></form></div>\r\n\r\n" +
                "                    ");
            // The relative href auth-3-sign-in resolves against the document base URI.
            builder.AddMarkupContent(13,
                "<p class=\"text-muted text-center mt-4 mb-0\">\r\n" +
                "                        Already have an account? <a href=\"auth-3-sign-in\" class=\"text-decoration-underline link-offset-3 fw-semibold\">Login</a></p>\r\n\r\n" +
                "                    ");
            builder.OpenElement(14, "p");
            builder.AddAttribute(15, "class", "text-center text-muted mt-auto mb-0");
            builder.AddMarkupContent(16, "\r\n                        © 2014 - ");
            builder.AddContent(17, FullYear);
            builder.AddContent(18, " Inspinia By ");
            builder.AddMarkupContent(19, "<span class=\"fw-semibold\">WebAppLayers</span>");
            // Closes the footer p, then card-body, card, column, row and outer div.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs only after the first render, so the imported script and global functions find
            // the elements already in the DOM.
            if (firstRender)
            {
                // Passing "import" with a path runs the browser's dynamic import and wraps the
                // module as an object reference. The await ends only after the module is fetched
                // and evaluated, so it comes first. A failed load throws here, and the calls below
                // are skipped.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/auth-password.js");
                // Called on the window, not through _module. It is awaited before loadConfig and
                // loadApps, each of which finishes before the next starts.
                await JsRuntime.InvokeVoidAsync("loadAuthPassword");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Supplies interactive server mode, without which this hook and the import would never
        /// run.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
