/*
 * Serves a page of app integrations as a routed Blazor component that runs interactively on the
 * server. BuildRenderTree builds the page shell by hand from the Topbar, Sidenav, PageBreadcrumb,
 * Footer and Customizer components, and places one large constant block of HTML in the content
 * area. Blazor treats that HTML as opaque, so its switches, buttons and pagination links have no
 * .NET event handlers. After the first interactive render, OnAfterRenderAsync calls two global
 * JavaScript functions in a fixed order. These are the only JavaScript calls this class makes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Apps
{
    /// <summary>
    /// The route template is a literal path with no parameters, so only this exact address (matched
    /// case-insensitively by the router) reaches the page. It can't take query-bound or path-bound
    /// input without a template change.
    /// </summary>
    [Route("/blazor/apps/manage")]
    [Manage.InteractiveServerRenderMode]
    public class Manage : ComponentBase
    {
        /// <summary>
        /// Static HTML shown below the breadcrumb. It holds a heading, three connected-integration
        /// cards (each with a pre-checked switch and Remove and Details buttons), a second heading,
        /// nine cards with Connect and Learn More buttons, and a pagination bar with its second
        /// page marked active. Each element id here (the three switch ids) must stay unique on the
        /// page, because each label's for attribute and any script lookup by id depend on it. The
        /// Bootstrap tooltip attributes do nothing unless script on the page initialises tooltips.
        /// Because the string is a compile-time constant, every render emits identical markup.
        /// </summary>
        private const string AppsMarkup =
            "<div class=\"container-xxl\"><div class=\"row\"><div class=\"col-12\"><h5 class=\"mb-1 fs-lg\">Authorized Apps</h5>\r\n" +
            "                        <p class=\"text-muted\">\r\n" +
            "                            You’re currently using\r\n" +
            "                            <strong>3 of 3</strong>\r\n" +
            "                            free integrations. Upgrade to\r\n" +
            "                            <a class=\"text-decoration-underline\" href=\"#\">PRO</a>\r\n" +
            "                            to unlock more integrations and supercharge your workflow.\r\n" +
            "                        </p></div></div>\r\n" +
            "                <div class=\"row\"><div class=\"col-md-4\"><div class=\"card\"><div class=\"card-body\"><div class=\"d-flex justify-content-between align-items-center mb-3\"><span class=\"avatar-xl d-block mb-1\"><span class=\"avatar-title bg-light bg-opacity-75 rounded\"><img alt=\"Google Analytics Logo\" height=\"30\" src=\"/base/inspinia-blazor/images/logos/google.svg\"></span></span>\r\n" +
            "                                    <div class=\"form-check form-switch\"><input checked class=\"form-check-input\" id=\"ga-toggle\" type=\"checkbox\">\r\n" +
            "                                        <label class=\"visually-hidden\" for=\"ga-toggle\">Enable Google Analytics</label></div></div>\r\n" +
            "                                <h5 class=\"card-title mb-1\">Google Analytics</h5>\r\n" +
            "                                <p class=\"card-text text-muted\">Google Analytics is a free web analytics service offered\r\n" +
            "                                    by Google that tracks and reports website traffic...</p>\r\n" +
            "                                <div class=\"mb-2\"><span class=\"badge badge-label text-bg-light me-2\">Free</span>\r\n" +
            "                                    <span class=\"badge badge-label text-bg-success\"><i class=\"ti ti-check\"></i>\r\n" +
            "                                        Connected\r\n" +
            "                                    </span></div>\r\n" +
            "                                <small class=\"text-muted d-block mb-3\">Last Sync: 12:56pm, 12 May</small>\r\n" +
            "                                <div class=\"d-flex gap-2\"><button class=\"btn btn-outline-danger w-50\">Remove</button>\r\n" +
            "                                    <button class=\"btn btn-outline-primary w-50\" data-bs-toggle=\"tooltip\" title=\"View integration details\">Details</button></div></div></div></div>\r\n" +
            "                    \r\n" +
            "                    <div class=\"col-md-4\"><div class=\"card\"><div class=\"card-body\"><div class=\"d-flex justify-content-between align-items-center mb-3\"><span class=\"avatar-xl d-block mb-1\"><span class=\"avatar-title bg-light bg-opacity-75 rounded\"><img alt=\"Asana Logo\" height=\"30\" src=\"/base/inspinia-blazor/images/logos/asana.svg\"></span></span>\r\n" +
            "                                    <div class=\"form-check form-switch\"><input checked class=\"form-check-input\" id=\"asana-toggle\" type=\"checkbox\">\r\n" +
            "                                        <label class=\"visually-hidden\" for=\"asana-toggle\">Enable Asana</label></div></div>\r\n" +
            "                                <h5 class=\"card-title mb-1\">Asana</h5>\r\n" +
            "                                <p class=\"card-text text-muted\">Asana is a web and mobile app designed to help teams\r\n" +
            "                                    organize, track, and manage their work and tasks...</p>\r\n" +
            "                                <div class=\"mb-2\"><span class=\"badge badge-label text-bg-warning me-2\"><i class=\"ti ti-medal\"></i>\r\n" +
            "                                        Premium\r\n" +
            "                                    </span>\r\n" +
            "                                    <span class=\"badge badge-label text-bg-success\"><i class=\"ti ti-check\"></i>\r\n" +
            "                                        Connected\r\n" +
            "                                    </span></div>\r\n" +
            "                                <small class=\"text-muted d-block mb-3\">Last Sync: 09:32am, 18 Aug</small>\r\n" +
            "                                <div class=\"d-flex gap-2\"><button class=\"btn btn-outline-danger w-50\">Remove</button>\r\n" +
            "                                    <button class=\"btn btn-outline-primary w-50\" data-bs-toggle=\"tooltip\" title=\"View integration details\">Details</button></div></div></div></div>\r\n" +
            "                    \r\n" +
            "                    <div class=\"col-md-4\"><div class=\"card\"><div class=\"card-body\"><div class=\"d-flex justify-content-between align-items-center mb-3\"><span class=\"avatar-xl d-block mb-1\"><span class=\"avatar-title bg-light bg-opacity-75 rounded\"><img alt=\"Dropbox Logo\" height=\"30\" src=\"/base/inspinia-blazor/images/logos/dropbox.svg\"></span></span>\r\n" +
            "                                    <div class=\"form-check form-switch\"><input checked class=\"form-check-input\" id=\"dropbox-toggle\" type=\"checkbox\">\r\n" +
            "                                        <label class=\"visually-hidden\" for=\"dropbox-toggle\">Enable Dropbox</label></div></div>\r\n" +
            "                                <h5 class=\"card-title mb-1\">Dropbox</h5>\r\n" +
            "                                <p class=\"card-text text-muted\">Dropbox is a cloud-based file storage and collaboration\r\n" +
            "                                    platform designed to facilitate easy file sharing...</p>\r\n" +
            "                                <div class=\"mb-2\"><span class=\"badge badge-label text-bg-warning me-2\"><i class=\"ti ti-medal\"></i>\r\n" +
            "                                        Premium\r\n" +
            "                                    </span>\r\n" +
            "                                    <span class=\"badge badge-label text-bg-success\"><i class=\"ti ti-check\"></i>\r\n" +
            "                                        Connected\r\n" +
            "                                    </span></div>\r\n" +
            "                                <small class=\"text-muted d-block mb-3\">Last Sync: 11:23pm, 08 Dec</small>\r\n" +
            "                                <div class=\"d-flex gap-2\"><button class=\"btn btn-outline-danger w-50\">Remove</button>\r\n" +
            "                                    <button class=\"btn btn-outline-primary w-50\" data-bs-toggle=\"tooltip\" title=\"View integration details\">Details</button></div></div></div></div></div>\r\n" +
            "                \r\n" +
            "                <div class=\"row my-3\"><div class=\"col-12\"><h5 class=\"mb-1 fs-lg\">Explore More Integrations</h5>\r\n" +
            "                        <p class=\"text-muted mb-3\">Discover over 200 integrations to enhance your workflow</p></div></div>\r\n" +
            "                <div class=\"row\"><div class=\"col-md-4\"><div class=\"card\"><div class=\"card-body\"><div class=\"d-flex justify-content-between align-items-center mb-3\"><span class=\"avatar-xl d-block mb-1\"><span class=\"avatar-title bg-light bg-opacity-75 rounded\"><img alt=\"Amazon Logo\" height=\"30\" src=\"/base/inspinia-blazor/images/logos/amazon.svg\"></span></span>\r\n" +
            "                                    <span class=\"badge badge-label text-bg-light\">Free</span></div>\r\n" +
            "                                <h5 class=\"card-title mb-1\">Amazon</h5>\r\n" +
            "                                <p class=\"card-text text-muted\">Amazon Web Services offers scalable cloud computing and\r\n" +
            "                                    hosting solutions for businesses of all sizes...</p>\r\n" +
            "                                <div class=\"mb-3 d-flex align-items-center gap-1\"><i class=\"ti ti-world\"></i>\r\n" +
            "                                    <a class=\"link-reset\" href=\"#!\">www.amazon.com</a></div>\r\n" +
            "                                <div class=\"d-flex gap-2\"><button class=\"btn btn-success w-50\">Connect</button>\r\n" +
            "                                    <button class=\"btn btn-outline-secondary w-50\" data-bs-toggle=\"tooltip\" title=\"View more information\">\r\n" +
            "                                        Learn More\r\n" +
            "                                        <i class=\"ti ti-arrow-right ms-1\"></i></button></div></div></div></div>\r\n" +
            "                    \r\n" +
            "                    <div class=\"col-md-4\"><div class=\"card\"><div class=\"card-body\"><div class=\"d-flex justify-content-between align-items-center mb-3\"><span class=\"avatar-xl d-block mb-1\"><span class=\"avatar-title bg-light bg-opacity-75 rounded\"><img alt=\"Figma Logo\" height=\"30\" src=\"/base/inspinia-blazor/images/logos/figma.svg\"></span></span>\r\n" +
            "                                    <span class=\"badge badge-label text-bg-warning\"><i class=\"ti ti-medal\"></i>\r\n" +
            "                                        Premium\r\n" +
            "                                    </span></div>\r\n" +
            "                                <h5 class=\"card-title mb-1\">Figma</h5>\r\n" +
            "                                <p class=\"card-text text-muted\">Figma is a collaborative interface design tool that\r\n" +
            "                                    helps teams design and prototype together in real time...</p>\r\n" +
            "                                <div class=\"mb-3 d-flex align-items-center gap-1\"><i class=\"ti ti-world\"></i>\r\n" +
            "                                    <a class=\"link-reset\" href=\"#!\">www.figma.com</a></div>\r\n" +
            "                                <div class=\"d-flex gap-2\"><button class=\"btn btn-success w-50\">Connect</button>\r\n" +
            "                                    <button class=\"btn btn-outline-secondary w-50\" data-bs-toggle=\"tooltip\" title=\"View more information\">\r\n" +
            "                                        Learn More\r\n" +
            "                                        <i class=\"ti ti-arrow-right ms-1\"></i></button></div></div></div></div>\r\n" +
            "                    <div class=\"col-md-4\"><div class=\"card\"><div class=\"card-body\"><div class=\"d-flex justify-content-between align-items-center mb-3\"><span class=\"avatar-xl d-block mb-1\"><span class=\"avatar-title bg-light bg-opacity-75 rounded\"><img alt=\"Microsoft Logo\" height=\"30\" src=\"/base/inspinia-blazor/images/logos/microsoft.svg\"></span></span>\r\n" +
            "                                    <span class=\"badge badge-label text-bg-warning\"><i class=\"ti ti-medal\"></i>\r\n" +
            "                                        Premium\r\n" +
            "                                    </span></div>\r\n" +
            "                                <h5 class=\"card-title mb-1\">Microsoft</h5>\r\n" +
            "                                <p class=\"card-text text-muted\">Microsoft provides productivity software and cloud\r\n" +
            "                                    services including Office 365, Azure, and more...</p>\r\n" +
            "                                <div class=\"mb-3 d-flex align-items-center gap-1\"><i class=\"ti ti-world\"></i>\r\n" +
            "                                    <a class=\"link-reset\" href=\"#!\">www.microsoft.com</a></div>\r\n" +
            "                                <div class=\"d-flex gap-2\"><button class=\"btn btn-success w-50\">Connect</button>\r\n" +
            "                                    <button class=\"btn btn-outline-secondary w-50\" data-bs-toggle=\"tooltip\" title=\"View more information\">\r\n" +
            "                                        Learn More\r\n" +
            "                                        <i class=\"ti ti-arrow-right ms-1\"></i></button></div></div></div></div>\r\n" +
            "                    <div class=\"col-md-4\"><div class=\"card\"><div class=\"card-body\"><div class=\"d-flex justify-content-between align-items-center mb-3\"><span class=\"avatar-xl d-block mb-1\"><span class=\"avatar-title bg-light bg-opacity-75 rounded\"><img alt=\"OpenAI Logo\" height=\"30\" src=\"/base/inspinia-blazor/images/logos/openai.svg\"></span></span>\r\n" +
            "                                    <span class=\"badge badge-label text-bg-light\">Free</span></div>\r\n" +
            "                                <h5 class=\"card-title mb-1\">OpenAI</h5>\r\n" +
            "                                <p class=\"card-text text-muted\">OpenAI provides cutting-edge artificial intelligence\r\n" +
            "                                    APIs and tools to integrate AI into your apps...</p>\r\n" +
            "                                <div class=\"mb-3 d-flex align-items-center gap-1\"><i class=\"ti ti-world\"></i>\r\n" +
            "                                    <a class=\"link-reset\" href=\"#!\">www.openai.com</a></div>\r\n" +
            "                                <div class=\"d-flex gap-2\"><button class=\"btn btn-success w-50\">Connect</button>\r\n" +
            "                                    <button class=\"btn btn-outline-secondary w-50\" data-bs-toggle=\"tooltip\" title=\"View more information\">\r\n" +
            "                                        Learn More\r\n" +
            "                                        <i class=\"ti ti-arrow-right ms-1\"></i></button></div></div></div></div>\r\n" +
            "                    <div class=\"col-md-4\"><div class=\"card\"><div class=\"card-body\"><div class=\"d-flex justify-content-between align-items-center mb-3\"><span class=\"avatar-xl d-block mb-1\"><span class=\"avatar-title bg-light bg-opacity-75 rounded\"><img alt=\"Slack Logo\" height=\"30\" src=\"/base/inspinia-blazor/images/logos/slack.svg\"></span></span>\r\n" +
            "                                    <span class=\"badge badge-label text-bg-warning\"><i class=\"ti ti-medal\"></i>\r\n" +
            "                                        Premium\r\n" +
            "                                    </span></div>\r\n" +
            "                                <h5 class=\"card-title mb-1\">Slack</h5>\r\n" +
            "                                <p class=\"card-text text-muted\">Slack is a messaging app for teams that connects people,\r\n" +
            "                                    information, and tools together in one place...</p>\r\n" +
            "                                <div class=\"mb-3 d-flex align-items-center gap-1\"><i class=\"ti ti-world\"></i>\r\n" +
            "                                    <a class=\"link-reset\" href=\"#!\">www.slack.com</a></div>\r\n" +
            "                                <div class=\"d-flex gap-2\"><button class=\"btn btn-success w-50\">Connect</button>\r\n" +
            "                                    <button class=\"btn btn-outline-secondary w-50\" data-bs-toggle=\"tooltip\" title=\"View more information\">\r\n" +
            "                                        Learn More\r\n" +
            "                                        <i class=\"ti ti-arrow-right ms-1\"></i></button></div></div></div></div>\r\n" +
            "                    <div class=\"col-md-4\"><div class=\"card\"><div class=\"card-body\"><div class=\"d-flex justify-content-between align-items-center mb-3\"><span class=\"avatar-xl d-block mb-1\"><span class=\"avatar-title bg-light bg-opacity-75 rounded\"><img alt=\"Spotify Logo\" height=\"30\" src=\"/base/inspinia-blazor/images/logos/spotify.svg\"></span></span>\r\n" +
            "                                    <span class=\"badge badge-label text-bg-light\">Free</span></div>\r\n" +
            "                                <h5 class=\"card-title mb-1\">Spotify</h5>\r\n" +
            "                                <p class=\"card-text text-muted\">Spotify is a digital music service that gives you access\r\n" +
            "                                    to millions of songs and podcasts...</p>\r\n" +
            "                                <div class=\"mb-3 d-flex align-items-center gap-1\"><i class=\"ti ti-world\"></i>\r\n" +
            "                                    <a class=\"link-reset\" href=\"#!\">www.spotify.com</a></div>\r\n" +
            "                                <div class=\"d-flex gap-2\"><button class=\"btn btn-success w-50\">Connect</button>\r\n" +
            "                                    <button class=\"btn btn-outline-secondary w-50\" data-bs-toggle=\"tooltip\" title=\"View more information\">\r\n" +
            "                                        Learn More\r\n" +
            "                                        <i class=\"ti ti-arrow-right ms-1\"></i></button></div></div></div></div>\r\n" +
            "                    <div class=\"col-md-4\"><div class=\"card\"><div class=\"card-body\"><div class=\"d-flex justify-content-between align-items-center mb-3\"><span class=\"avatar-xl d-block mb-1\"><span class=\"avatar-title bg-light bg-opacity-75 rounded\"><img alt=\"Meta Logo\" height=\"24\" src=\"/base/inspinia-blazor/images/logos/meta.svg\"></span></span>\r\n" +
            "                                    <span class=\"badge badge-label text-bg-warning\"><i class=\"ti ti-medal\"></i>\r\n" +
            "                                        Premium\r\n" +
            "                                    </span></div>\r\n" +
            "                                <h5 class=\"card-title mb-1\">Meta</h5>\r\n" +
            "                                <p class=\"card-text text-muted\">Meta connects billions of people through its apps and\r\n" +
            "                                    services including Facebook, Instagram, and WhatsApp...</p>\r\n" +
            "                                <div class=\"mb-3 d-flex align-items-center gap-1\"><i class=\"ti ti-world\"></i>\r\n" +
            "                                    <a class=\"link-reset\" href=\"#!\">www.meta.com</a></div>\r\n" +
            "                                <div class=\"d-flex gap-2\"><button class=\"btn btn-success w-50\">Connect</button>\r\n" +
            "                                    <button class=\"btn btn-outline-secondary w-50\" data-bs-toggle=\"tooltip\" title=\"View more information\">\r\n" +
            "                                        Learn More\r\n" +
            "                                        <i class=\"ti ti-arrow-right ms-1\"></i></button></div></div></div></div>\r\n" +
            "                    <div class=\"col-md-4\"><div class=\"card\"><div class=\"card-body\"><div class=\"d-flex justify-content-between align-items-center mb-3\"><span class=\"avatar-xl d-block mb-1\"><span class=\"avatar-title bg-light bg-opacity-75 rounded\"><img alt=\"Apple Logo\" height=\"30\" src=\"/base/inspinia-blazor/images/logos/apple.svg\"></span></span>\r\n" +
            "                                    <span class=\"badge badge-label text-bg-light\">Free</span></div>\r\n" +
            "                                <h5 class=\"card-title mb-1\">Apple</h5>\r\n" +
            "                                <p class=\"card-text text-muted\">Apple designs and develops consumer electronics,\r\n" +
            "                                    software, and online services including iPhone...</p>\r\n" +
            "                                <div class=\"mb-3 d-flex align-items-center gap-1\"><i class=\"ti ti-world\"></i>\r\n" +
            "                                    <a class=\"link-reset\" href=\"#!\">www.apple.com</a></div>\r\n" +
            "                                <div class=\"d-flex gap-2\"><button class=\"btn btn-success w-50\">Connect</button>\r\n" +
            "                                    <button class=\"btn btn-outline-secondary w-50\" data-bs-toggle=\"tooltip\" title=\"View more information\">\r\n" +
            "                                        Learn More\r\n" +
            "                                        <i class=\"ti ti-arrow-right ms-1\"></i></button></div></div></div></div>\r\n" +
            "                    <div class=\"col-md-4\"><div class=\"card\"><div class=\"card-body\"><div class=\"d-flex justify-content-between align-items-center mb-3\"><span class=\"avatar-xl d-block mb-1\"><span class=\"avatar-title bg-light bg-opacity-75 rounded\"><img alt=\"Airbnb Logo\" height=\"30\" src=\"/base/inspinia-blazor/images/logos/airbnb.svg\"></span></span>\r\n" +
            "                                    <span class=\"badge badge-label text-bg-warning\"><i class=\"ti ti-medal\"></i>\r\n" +
            "                                        Premium\r\n" +
            "                                    </span></div>\r\n" +
            "                                <h5 class=\"card-title mb-1\">Airbnb</h5>\r\n" +
            "                                <p class=\"card-text text-muted\">Airbnb is an online marketplace for lodging, primarily\r\n" +
            "                                    homestays for vacation rentals, and tourism activities...</p>\r\n" +
            "                                <div class=\"mb-3 d-flex align-items-center gap-1\"><i class=\"ti ti-world\"></i>\r\n" +
            "                                    <a class=\"link-reset\" href=\"#!\">www.airbnb.com</a></div>\r\n" +
            "                                <div class=\"d-flex gap-2\"><button class=\"btn btn-success w-50\">Connect</button>\r\n" +
            "                                    <button class=\"btn btn-outline-secondary w-50\" data-bs-toggle=\"tooltip\" title=\"View more information\">\r\n" +
            "                                        Learn More\r\n" +
            "                                        <i class=\"ti ti-arrow-right ms-1\"></i></button></div></div></div></div>\r\n" +
            "                    <div class=\"col-12 mb-3\"><nav><ul class=\"pagination pagination-boxed pagination-rounded justify-content-center\"><li class=\"page-item\"><a aria-label=\"Previous\" class=\"page-link\" href=\"javascript: void(0);\"><i class=\"ti ti-chevron-left align-middle fs-lg\"></i></a></li>\r\n" +
            "                                <li class=\"page-item\"><a class=\"page-link\" href=\"javascript: void(0);\">1</a></li>\r\n" +
            "                                <li class=\"page-item active\"><a class=\"page-link\" href=\"javascript: void(0);\">2</a></li>\r\n" +
            "                                <li class=\"page-item\"><a class=\"page-link\" href=\"javascript: void(0);\">3</a></li>\r\n" +
            "                                <li class=\"page-item\"><a class=\"page-link\" href=\"javascript: void(0);\">4</a></li>\r\n" +
            "                                <li class=\"page-item\"><a class=\"page-link\" href=\"javascript: void(0);\">5</a></li>\r\n" +
            "                                <li class=\"page-item\"><a aria-label=\"Next\" class=\"page-link\" href=\"javascript: void(0);\"><i class=\"ti ti-chevron-right align-middle fs-lg\"></i></a></li></ul></nav></div></div></div>";

        /// <summary>
        /// Filled in by the framework before any lifecycle method runs, so it is non-null by the
        /// time OnAfterRenderAsync uses it. Blazor registers IJSRuntime by default for server-side
        /// interactive components.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Builds the whole page tree manually instead of relying on a layout. The numeric sequence
        /// arguments run 0 to 18 in source order, and the diff algorithm uses them to match frames
        /// between renders. Each must stay a fixed literal, never computed at run time or reused.
        /// If a frame is inserted, give it a number that keeps the order increasing instead of
        /// renumbering the rest without care. Every OpenElement or OpenComponent must be paired
        /// with its close call, or the builder throws when rendering finishes.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Outer wrapper element. It contains the top bar, side navigation and content page,
            // but not the customizer, which is added after this element is closed.
            builder.OpenElement(0, "div");
            // Attributes must be added right after the element is opened and before any child
            // frame. Adding one after a child throws an InvalidOperationException from the
            // builder.
            builder.AddAttribute(1, "class", "wrapper");

            // Child components are opened and closed immediately with no parameters or child
            // content. Each therefore renders with its own default state.
            builder.OpenComponent<Topbar>(2);
            builder.CloseComponent();
            // Whitespace text nodes like this one reproduce the spacing between sibling elements.
            // Removing them changes only the gaps between inline content, not the structure, but
            // it shifts nothing in the numbering because each still holds its own sequence number.
            builder.AddMarkupContent(3, "\r\n    ");
            builder.OpenComponent<Sidenav>(4);
            builder.CloseComponent();
            // Another whitespace-only markup frame, kept so the sequence numbers of later frames
            // remain unchanged.
            builder.AddMarkupContent(5, "\r\n\r\n    \r\n    \r\n    \r\n    ");

            // Opens the main content column. It stays open until the Footer has been added, so the
            // footer renders inside it.
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "content-page");
            // Inner container that holds the breadcrumb and the static integrations markup. It is
            // closed before the footer.
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "container-fluid");

            // Breadcrumb component, given two string parameters by name. The names must match
            // public [Parameter] properties on PageBreadcrumb exactly, or rendering fails with an
            // exception about an unknown parameter.
            builder.OpenComponent<PageBreadcrumb>(10);
            // AddComponentParameter must come between OpenComponent and CloseComponent, and before
            // any child content of that component.
            builder.AddComponentParameter(11, "SubTitle", "Apps");
            builder.AddComponentParameter(12, "Title", "Manage Apps");
            builder.CloseComponent();
            // Whitespace between the breadcrumb and the static block.
            builder.AddMarkupContent(13, "\r\n\r\n            ");
            // Inserts AppsMarkup as a single markup frame. On re-render Blazor compares the whole
            // string and, since it never changes, leaves those DOM nodes alone. DOM changes made
            // inside them by script survive ordinary re-renders of this component. Handlers
            // written into this HTML as attributes would not be wired to C# methods.
            builder.AddMarkupContent(14, AppsMarkup);
            // Closes the container-fluid element opened with sequence 8, ending the inner content
            // area.
            builder.CloseElement();

            // Whitespace between the inner container and the footer.
            builder.AddMarkupContent(15, "\r\n\r\n        ");
            // Footer sits inside the content-page element but outside the inner container, because
            // that container was already closed above.
            builder.OpenComponent<Footer>(16);
            builder.CloseComponent();
            // Closes the content-page element opened with sequence 6.
            builder.CloseElement();
            // Closes the outer wrapper opened with sequence 0. After this the builder is back at
            // the component root.
            builder.CloseElement();

            // Whitespace before the customizer, at the root level of the component output.
            builder.AddMarkupContent(17, "\r\n\r\n\r\n");
            // Customizer renders as a root-level sibling of the wrapper rather than inside it. It
            // is the last frame, so the component's output has two root-level elements plus
            // whitespace text.
            builder.OpenComponent<Customizer>(18);
            builder.CloseComponent();
        }

        /// <summary>
        /// Runs after each render once the DOM has been updated, so the nodes from AppsMarkup
        /// already exist when the scripts run. It isn't called during static prerendering, which
        /// keeps JavaScript interop out of the phase where no browser connection exists.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Limits the script calls to the first interactive render. Later renders, caused for
            // example by re-rendering the component, skip both calls. That means scripts which
            // attach behaviour to the static markup run once per component instance, not once per
            // render.
            if (firstRender)
            {
                // Called by its global name on the window object. Because the call is awaited, the
                // second function starts only after the promise or return value of this one has
                // settled. If the function is missing or throws in the browser, InvokeVoidAsync
                // raises a JSException here, the second call is skipped and the exception reaches
                // the renderer.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // Runs second, so anything set up by the first function is in place before it
                // starts. Swapping these two lines changes which script sees the other's setup. No
                // result is read back, and the task completes once the browser acknowledges the
                // call.
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Render-mode attribute declared inside the page and applied to it above as
        /// Manage.InteractiveServerRenderMode, with C# dropping the Attribute suffix in usage. It
        /// tells the framework to run this page interactively over a server connection, which is
        /// what allows OnAfterRenderAsync and JavaScript interop to run at all.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// Returns the framework's shared interactive-server mode instance. Prerendering stays
            /// at its default for that mode, so the page is first produced as static HTML and then
            /// becomes interactive, at which point firstRender is true.
            /// </summary>
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
