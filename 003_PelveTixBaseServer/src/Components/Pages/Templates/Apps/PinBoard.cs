/*
 * Serves the pin board page as an interactive server component. A fixed set of pins is turned into
 * one HTML string the first time the type is used, and every render inserts that string into a
 * page shell. The shell is made of layout components plus an add-note dialog that is built node by
 * node. After the first render the component calls two browser functions through JS interop. The
 * cards, delete links and dialog form carry only data attributes and no Blazor event handlers.
 */
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Apps
{
    [Route("/blazor/apps/pin-board")]
    [PinBoard.InteractiveServerRenderModeAttribute]
    public class PinBoard : ComponentBase
    {
        /// <summary>
        /// Each tuple becomes one card. Color goes into the card's class list, and Id becomes the
        /// element id that the card's delete link points at through data-dismissible. Time, Title
        /// and Text are written as they stand. Values are inserted into the HTML without encoding,
        /// so any text here must already be valid markup.
        /// </summary>
        private static readonly (string Id, string Color, string Time, string Title, string Text)[] Pins =
        {
            ("pin-1", "bg-primary-subtle", "14:22:07 08-04-2025", "Client feedback summary",
                "Positive response on UI, requested dark mode toggle and faster load times."),
            ("pin-2", "bg-danger-subtle", "17:09:33 05-04-2025", "Blog content ideas",
                "Write about upcoming trends in web design and practical CSS tips."),
            ("pin-3", "bg-warning-subtle", "10:55:10 02-04-2025", "Code optimization checklist",
                "Refactor JS functions, minimize DOM manipulation, and lazy load assets."),
            ("pin-4", "bg-info-subtle", "09:30:44 30-03-2025", "Newsletter draft",
                "Focus on April's product update, new feature highlights, and tutorials."),
            ("pin-5", "bg-dark-subtle", "16:47:25 28-03-2025", "Bug report log",
                "Users reporting login timeout issues on mobile—investigate session handling."),
            ("pin-6", "bg-light-subtle", "11:18:03 26-03-2025", "Design review notes",
                "Refine hero section spacing and use softer gradients for cards background."),
            ("pin-7", "bg-purple-subtle", "11:18:03 26-03-2025", "Design review notes",
                "Refine hero section spacing and use softer gradients for cards background."),
            ("pin-8", "bg-success-subtle", "08:45:12 10-04-2025", "Team meeting recap",
                "Discussed key milestones, delegated tasks, and set deadlines for the next sprint.\r\n                                    ")
        };

        /// <summary>
        /// Options for the dialog's color select. Value is a CSS class of the same kind used in
        /// Pins, and the single entry with Selected set to true starts out chosen.
        /// </summary>
        private static readonly (string Value, string Label, bool Selected)[] ColorOptions =
        {
            ("bg-success-subtle", "Green (Success)", true),
            ("bg-primary-subtle", "Blue (Primary)", false),
            ("bg-warning-subtle", "Yellow (Warning)", false),
            ("bg-danger-subtle", "Red (Danger)", false),
            ("bg-light", "Light", false)
        };

        /// <summary>
        /// Built once, when the type is initialized, and shared by every instance and render.
        /// Static initializers run in textual order, so this must stay below Pins; if it moved
        /// above, BuildPinBoardMarkup would read a null array.
        /// </summary>
        private static readonly string PinBoardMarkup = BuildPinBoardMarkup();

        [Inject]
        private IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// Appends the wrapper opening tags, then one card per pin in array order, then a trailing
        /// add tile, then five closing divs that match the five opened by the first Append. For
        /// pin-1 the card gets the classes pin-board-item and bg-primary-subtle and the id pin-1.
        /// Its delete link's data-dismissible value is #pin-1, a selector for that same card.
        /// </summary>
        private static string BuildPinBoardMarkup()
        {
            var markup = new StringBuilder();
            markup.Append("<div class=\"row\"><div class=\"col-12\"><div class=\"card bg-transparent\"><div class=\"card-body\"><div class=\"pin-board d-flex flex-wrap\">");

            foreach (var pin in Pins)
            {
                markup.Append($"<div class=\"pin-board-item {pin.Color}\" id=\"{pin.Id}\">");
                markup.Append($"<p class=\"text-end fs-10\">{pin.Time}</p>\r\n");
                markup.Append($"<h4 class=\"fs-md\">{pin.Title}</h4>\r\n");
                markup.Append($"<p>{pin.Text}</p>\r\n");
                markup.Append($"<a class=\"pin-board-delete fs-lg\" data-dismissible=\"#{pin.Id}\" href=\"#\"><i class=\"ti ti-trash\"></i></a></div>\r\n");
            }

            // The add tile's button opens the element with id addNoteModal through Bootstrap's
            // data-bs-toggle and data-bs-target attributes, so that id must match the one set on
            // the dialog in BuildRenderTree.
            markup.Append("<div class=\"pin-board-item pin-board-add d-flex align-items-center justify-content-center\"><a class=\"btn btn-icon btn-primary\" data-bs-target=\"#addNoteModal\" data-bs-toggle=\"modal\" href=\"#\"><i class=\"ti ti-plus\"></i></a></div>");
            markup.Append("</div></div></div></div></div>\r\n");
            return markup.ToString();
        }

        /// <summary>
        /// Sequence numbers are fixed per source position, not per node, which lets Blazor's diff
        /// match nodes between renders. For that reason the option loop reuses 33 to 36 for every
        /// option. Each OpenElement must be paired with a CloseElement in nesting order.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "wrapper");

            // Topbar
            builder.OpenComponent<Topbar>(2);
            builder.CloseComponent();

            // Sidenav
            builder.OpenComponent<Sidenav>(3);
            builder.CloseComponent();

            // Page Content
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "content-page");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "container-fluid");

            builder.OpenComponent<PageBreadcrumb>(8);
            builder.AddComponentParameter(9, "SubTitle", "Apps");
            builder.AddComponentParameter(10, "Title", "Pin Board");
            builder.CloseComponent();

            // The string is inserted as raw HTML, so Blazor neither encodes it nor attaches
            // handlers to anything inside it.
            builder.AddMarkupContent(11, PinBoardMarkup);

            // Add Note Modal
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "aria-hidden", "true");
            builder.AddAttribute(14, "aria-labelledby", "addNoteModalLabel");
            builder.AddAttribute(15, "class", "modal fade");
            builder.AddAttribute(16, "id", "addNoteModal");
            builder.AddAttribute(17, "tabindex", "-1");
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "modal-dialog modal-md modal-dialog-centered");
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "modal-content");
            builder.AddMarkupContent(22,
                "<div class=\"modal-header\"><h5 class=\"modal-title\" id=\"addNoteModalLabel\">Add New Note</h5>\r\n" +
                "<button aria-label=\"Close\" class=\"btn-close\" data-bs-dismiss=\"modal\" type=\"button\"></button></div>\r\n");

            // Built with the builder rather than as one markup string so that the select's options
            // below can be generated from ColorOptions.
            builder.OpenElement(23, "form");
            builder.AddAttribute(24, "id", "addNoteForm");
            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "modal-body");
            builder.AddMarkupContent(27,
                "<div class=\"mb-3\"><label class=\"form-label fw-semibold\">Title</label>\r\n" +
                "<input class=\"form-control\" name=\"noteTitle\" placeholder=\"Enter note title\" required type=\"text\"></div>\r\n" +
                "<div class=\"mb-3\"><label class=\"form-label fw-semibold\">Note Content</label>\r\n" +
                "<textarea class=\"form-control\" name=\"noteContent\" placeholder=\"Write your note...\" required rows=\"3\"></textarea></div>\r\n");

            builder.OpenElement(28, "div");
            builder.AddMarkupContent(29, "<label class=\"form-label fw-semibold\">Color Theme</label>\r\n");
            builder.OpenElement(30, "select");
            builder.AddAttribute(31, "class", "form-select");
            builder.AddAttribute(32, "name", "noteColor");
            foreach (var option in ColorOptions)
            {
                builder.OpenElement(33, "option");
                // Given a bool, Blazor writes the selected attribute only when the value is true
                // and omits it when false, so only the Green entry renders as selected.
                builder.AddAttribute(34, "selected", option.Selected);
                builder.AddAttribute(35, "value", option.Value);
                builder.AddContent(36, option.Label);
                builder.CloseElement();
            }
            // These three close, in order, the select, its wrapping div and the modal-body div.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(37,
                "<div class=\"modal-footer\"><button class=\"btn btn-secondary\" data-bs-dismiss=\"modal\" type=\"button\">Cancel</button>\r\n" +
                "<button class=\"btn btn-primary\" type=\"submit\">Add Note</button></div>");
            // Closes, in order, the form, modal-content, modal-dialog, the addNoteModal div and
            // container-fluid, which leaves the Footer inside content-page.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Footer
            builder.OpenComponent<Footer>(38);
            builder.CloseComponent();
            // Closes content-page and then the wrapper, so the Customizer renders as the wrapper's
            // sibling.
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<Customizer>(39);
            builder.CloseComponent();
        }

        /// <summary>
        /// Not called during prerendering. The firstRender check limits the two calls to once per
        /// component instance. Each call is awaited, so loadApps starts only after loadConfig
        /// completes, and a script error from either surfaces here as a JSException.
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
        /// Lets the attribute on the class set the render mode, so the page runs as an interactive
        /// server component over a live circuit.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
