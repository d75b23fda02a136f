/*
 * Renders a fixed demo page for scroll-position navigation highlighting, reached at
 * /blazor/ui/scrollspy. BuildRenderTree builds a wrapper div holding the shared Topbar and
 * Sidenav, then a content area with a breadcrumb, one large block of static HTML and a Footer;
 * Customizer comes after the wrapper. The static HTML holds three demos: in each, a scrollable div
 * names its navigation list through data-bs-target, and its heading ids match that list's href
 * fragments. Highlighting is left to Bootstrap script in the browser, since no C# code reacts to
 * scrolling. After the first interactive render, the component calls two global JavaScript
 * functions, loadConfig and then loadApps, and it runs in interactive server mode through the
 * nested attribute class.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Ui;

/// <summary>
/// The router matches this template only as a literal path with no parameters, so the page takes no
/// route values and has no [Parameter] properties. The second attribute sets the render mode with
/// the private nested class below. Because the class itself declares the mode, every visit to this
/// route renders interactively on the server.
/// </summary>
[Route("/blazor/ui/scrollspy")]
[Scrollspy.InteractiveServerRenderModeAttribute]
public class Scrollspy : ComponentBase
{
    /// <summary>
    /// Static HTML for the page body, passed unchanged to AddMarkupContent, so the text is emitted
    /// as raw markup and never HTML-encoded. It holds one intro card and three demo cards. The
    /// first demo is a navbar with a dropdown, the second a nested vertical nav, and the third a
    /// list group. In each, the div with data-bs-spy="scroll" and overflow-auto is the scrolling
    /// container, and its fixed height (200px or 300px) is what makes it scroll at all. Its
    /// data-bs-target must match an element id, for example "#navbar-example2" matches the nav with
    /// that id. Each link's href, such as "#fat", must match a heading id inside that container,
    /// such as id="fat". Renaming one side without the other makes that link stop highlighting. The
    /// card-toggle anchors use href="#!" and data-action attributes that no C# here handles.
    /// </summary>
    private const string ExamplesMarkup = """
<div class="container-xxl"><div class="row"><div class="col-12"><div class="card"><div class="card-header"><h4 class="card-title">Examples</h4></div>
                            <div class="card-body"><p class="text-muted mb-2">Automatically update Bootstrap navigation or list group
                                    components based on scroll position to indicate which link is currently active in
                                    the viewport.</p>
                                <a class="btn btn-link p-0 fw-semibold" href="https://getbootstrap.com/docs/5.3/components/scrollspy/" target="_blank">
                                    Scrollspy on Bootstrap
                                    <i class="ti ti-chevron-right ms-1"></i></a></div></div>

                        <div class="card"><div class="card-header"><div class="flex-grow-1"><h4 class="card-title">Example in Navbar</h4></div>
                                <div class="card-action"><a class="card-action-item" data-action="card-toggle" href="#!"><i class="ti ti-chevron-up align-middle"></i></a></div></div>
                            <div class="card-body"><p class="text-muted">Scroll the area below the navbar and watch the active class
                                    change. The dropdown items will be highlighted as well.</p>
                                <nav class="navbar navbar-light bg-light px-3" id="navbar-example2"><a class="navbar-brand" href="#">Navbar</a>
                                    <ul class="nav nav-pills"><li class="nav-item"><a class="nav-link active" href="#fat">&#64;fat</a></li>
                                        <li class="nav-item"><a class="nav-link" href="#mdo">&#64;mdo</a></li>
                                        <li class="nav-item dropdown"><a aria-expanded="false" aria-haspopup="true" class="nav-link dropdown-toggle drop-arrow-none" data-bs-toggle="dropdown" href="#" role="button">
                                                Dropdown
                                                <i class="ti ti-chevron-down align-middle"></i></a>
                                            <div class="dropdown-menu dropdown-menu-end"><a class="dropdown-item" href="#one">one</a>
                                                <a class="dropdown-item" href="#two">two</a>
                                                <div class="dropdown-divider" role="separator"></div>
                                                <a class="dropdown-item" href="#three">three</a></div></li></ul></nav>
                                <div class="overflow-auto mt-2 position-relative" data-bs-offset="0" data-bs-spy="scroll" data-bs-target="#navbar-example2" style="height: 200px"><h4 id="fat">&#64;fat</h4>
                                    <p>
                                        Ad leggings keytar, brunch id art party dolor labore. Pitchfork yr enim lo-fi
                                        before they sold out qui. Tumblr farm-to-table bicycle rights whatever. Anim
                                        keffiyeh carles cardigan. Velit seitan mcsweeney's photo booth 3 wolf moon
                                        irure. Cosby sweater lomo jean shorts, williamsburg hoodie minim qui you
                                        probably haven't heard of them et cardigan trust fund culpa biodiesel wes
                                        anderson aesthetic. Nihil tattooed accusamus, cred irony biodiesel keffiyeh
                                        artisan
                                        ullamco consequat.
                                    </p>
                                    <h4 id="mdo">&#64;mdo</h4>
                                    <p>
                                        Veniam marfa mustache skateboard, adipisicing fugiat velit pitchfork beard.
                                        Freegan beard aliqua cupidatat mcsweeney's vero. Cupidatat four loko nisi, ea
                                        helvetica nulla carles. Tattooed cosby sweater food truck, mcsweeney's quis
                                        non freegan vinyl. Lo-fi wes anderson +1 sartorial. Carles non aesthetic
                                        exercitation quis gentrify. Brooklyn adipisicing craft beer vice keytar
                                        deserunt.
                                    </p>
                                    <h4 id="one">one</h4>
                                    <p>
                                        Occaecat commodo aliqua delectus. Fap craft beer deserunt skateboard ea. Lomo
                                        bicycle rights adipisicing banh mi, velit ea sunt next level locavore
                                        single-origin coffee in magna veniam. High life id vinyl, echo park consequat
                                        quis
                                        aliquip banh mi pitchfork. Vero VHS est adipisicing. Consectetur nisi DIY minim
                                        messenger bag. Cred ex in, sustainable delectus consectetur fanny pack iphone.
                                    </p>
                                    <h4 id="two">two</h4>
                                    <p>
                                        In incididunt echo park, officia deserunt mcsweeney's proident master cleanse
                                        thundercats sapiente veniam. Excepteur VHS elit, proident shoreditch +1
                                        biodiesel laborum craft beer. Single-origin coffee wayfarers irure four loko,
                                        cupidatat terry richardson master cleanse. Assumenda you probably haven't heard
                                        of them art party fanny pack, tattooed nulla cardigan tempor ad. Proident wolf
                                        nesciunt sartorial keffiyeh eu banh mi sustainable. Elit wolf voluptate,
                                        lo-fi ea portland before they sold out four loko. Locavore enim nostrud mlkshk
                                        brooklyn nesciunt.
                                    </p>
                                    <h4 id="three">three</h4>
                                    <p>
                                        Ad leggings keytar, brunch id art party dolor labore. Pitchfork yr enim lo-fi
                                        before they sold out qui. Tumblr farm-to-table bicycle rights whatever. Anim
                                        keffiyeh carles cardigan. Velit seitan mcsweeney's photo booth 3 wolf moon
                                        irure. Cosby sweater lomo jean shorts, williamsburg hoodie minim qui you
                                        probably haven't heard of them et cardigan trust fund culpa biodiesel wes
                                        anderson aesthetic. Nihil tattooed accusamus, cred irony biodiesel keffiyeh
                                        artisan
                                        ullamco consequat.
                                    </p>
                                    <p>
                                        Keytar twee blog, culpa messenger bag marfa whatever delectus food truck.
                                        Sapiente synth id assumenda. Locavore sed helvetica cliche irony, thundercats
                                        you probably haven't heard of them consequat hoodie gluten-free lo-fi fap
                                        aliquip. Labore elit placeat before they sold out, terry richardson proident
                                        brunch nesciunt quis cosby sweater pariatur keffiyeh ut helvetica artisan.
                                        Cardigan craft beer seitan readymade velit. VHS chambray laboris tempor veniam.
                                        Anim mollit minim commodo ullamco thundercats.
                                    </p></div></div></div>

                        <div class="card"><div class="card-header"><div class="flex-grow-1"><h4 class="card-title">Example with Nested Nav</h4></div>
                                <div class="card-action"><a class="card-action-item" data-action="card-toggle" href="#!"><i class="ti ti-chevron-up align-middle"></i></a></div></div>
                            <div class="card-body"><p class="text-muted">
                                    Scrollspy also works with nested
                                    <code>.nav</code>
                                    s. If a nested
                                    <code>.nav</code>
                                    is
                                    <code>.active</code>
                                    , its parents will also be
                                    <code>.active</code>
                                    . Scroll the area next to the navbar and watch the active class change.
                                </p>
                                <div class="row"><div class="col-2"><nav class="h-100 flex-column align-items-stretch pe-4 border-end" id="navbar-example3"><nav class="nav nav-pills flex-column"><a class="nav-link" href="#item-1">Item 1</a>
                                                <nav class="nav nav-pills flex-column"><a class="nav-link ms-3 my-1" href="#item-1-1">Item 1-1</a>
                                                    <a class="nav-link ms-3 my-1" href="#item-1-2">Item 1-2</a></nav>
                                                <a class="nav-link" href="#item-2">Item 2</a>
                                                <a class="nav-link" href="#item-3">Item 3</a>
                                                <nav class="nav nav-pills flex-column"><a class="nav-link ms-3 my-1" href="#item-3-1">Item 3-1</a>
                                                    <a class="nav-link ms-3 my-1" href="#item-3-2">Item 3-2</a></nav></nav></nav></div>
                                    <div class="col-10"><div class="overflow-auto mt-2 position-relative" data-bs-offset="0" data-bs-spy="scroll" data-bs-target="#navbar-example3" style="height: 300px"><h4 id="item-1">Item 1</h4>
                                            <p>
                                                Ex consequat commodo adipisicing exercitation aute excepteur occaecat
                                                ullamco duis aliqua id magna ullamco eu. Do aute ipsum ipsum ullamco
                                                cillum consectetur ut et aute consectetur labore. Fugiat laborum
                                                incididunt tempor eu
                                                consequat enim dolore proident. Qui laborum do non excepteur nulla magna
                                                eiusmod consectetur in. Aliqua et aliqua officia quis et incididunt
                                                voluptate non anim reprehenderit adipisicing dolore ut consequat
                                                deserunt mollit
                                                dolore. Aliquip nulla enim veniam non fugiat id cupidatat nulla elit
                                                cupidatat commodo velit ut eiusmod cupidatat elit dolore.
                                            </p>
                                            <h5 id="item-1-1">Item 1-1</h5>
                                            <p>
                                                Amet tempor mollit aliquip pariatur excepteur commodo do ea cillum
                                                commodo Lorem et occaecat elit qui et. Aliquip labore ex ex esse
                                                voluptate occaecat Lorem ullamco deserunt. Aliqua cillum excepteur irure
                                                consequat id quis
                                                ea. Sit proident ullamco aute magna pariatur nostrud labore.
                                                Reprehenderit aliqua commodo eiusmod aliquip est do duis amet proident
                                                magna consectetur consequat eu commodo fugiat non quis. Enim aliquip
                                                exercitation ullamco
                                                adipisicing voluptate excepteur minim exercitation minim minim commodo
                                                adipisicing exercitation officia nisi adipisicing. Anim id duis qui
                                                consequat labore adipisicing sint dolor elit cillum anim et fugiat.
                                            </p>
                                            <h5 id="item-1-2">Item 1-2</h5>
                                            <p>
                                                Cillum nisi deserunt magna eiusmod qui eiusmod velit voluptate pariatur
                                                laborum sunt enim. Irure laboris mollit consequat incididunt sint et
                                                culpa culpa incididunt adipisicing magna magna occaecat. Nulla ipsum
                                                cillum eiusmod
                                                sint elit excepteur ea labore enim consectetur in labore anim. Proident
                                                ullamco ipsum esse elit ut Lorem eiusmod dolor et eiusmod. Anim occaecat
                                                nulla in non consequat eiusmod velit incididunt.
                                            </p>
                                            <h4 id="item-2">Item 2</h4>
                                            <p>
                                                Quis magna Lorem anim amet ipsum do mollit sit cillum voluptate ex nulla
                                                tempor. Laborum consequat non elit enim exercitation cillum aliqua
                                                consequat id aliqua. Esse ex consectetur mollit voluptate est in duis
                                                laboris ad sit
                                                ipsum anim Lorem. Incididunt veniam velit elit elit veniam Lorem aliqua
                                                quis ullamco deserunt sit enim elit aliqua esse irure. Laborum nisi sit
                                                est tempor laborum mollit labore officia laborum excepteur commodo non
                                                commodo
                                                dolor excepteur commodo. Ipsum fugiat ex est consectetur ipsum commodo
                                                tempor sunt in proident.
                                            </p>
                                            <h4 id="item-3">Item 3</h4>
                                            <p>
                                                Quis anim sit do amet fugiat dolor velit sit ea ea do reprehenderit
                                                culpa duis. Nostrud aliqua ipsum fugiat minim proident occaecat
                                                excepteur aliquip culpa aute tempor reprehenderit. Deserunt tempor
                                                mollit elit ex pariatur
                                                dolore velit fugiat mollit culpa irure ullamco est ex ullamco excepteur.
                                            </p>
                                            <h5 id="item-3-1">Item 3-1</h5>
                                            <p>
                                                Deserunt quis elit Lorem eiusmod amet enim enim amet minim Lorem
                                                proident nostrud. Ea id dolore anim exercitation aute fugiat labore
                                                voluptate cillum do laboris labore. Ex velit exercitation nisi enim
                                                labore reprehenderit
                                                labore nostrud ut ut. Esse officia sunt duis aliquip ullamco tempor
                                                eiusmod deserunt irure nostrud irure. Ullamco proident veniam laboris ea
                                                consectetur magna sunt ex exercitation aliquip minim enim culpa occaecat
                                                exercitation. Est tempor excepteur aliquip laborum consequat do deserunt
                                                laborum esse eiusmod irure proident ipsum esse qui.
                                            </p>
                                            <h5 id="item-3-2">Item 3-2</h5>
                                            <p>
                                                Labore sit culpa commodo elit adipisicing sit aliquip elit proident
                                                voluptate minim mollit nostrud aute reprehenderit do. Mollit excepteur
                                                eu Lorem ipsum anim commodo sint labore Lorem in exercitation velit
                                                incididunt.
                                                Occaecat consectetur nisi in occaecat proident minim enim sunt
                                                reprehenderit exercitation cupidatat et do officia. Aliquip consequat ad
                                                labore labore mollit ut amet. Sit pariatur tempor proident in veniam
                                                culpa aliqua
                                                excepteur elit magna fugiat eiusmod amet officia.
                                            </p></div></div></div></div></div>

                        <div class="card"><div class="card-header"><div class="flex-grow-1"><h4 class="card-title">Example with list-group</h4></div>
                                <div class="card-action"><a class="card-action-item" data-action="card-toggle" href="#!"><i class="ti ti-chevron-up align-middle"></i></a></div></div>
                            <div class="card-body"><p class="text-muted">
                                    Scrollspy also works with nested
                                    <code>.nav</code>
                                    s. If a nested
                                    <code>.nav</code>
                                    is
                                    <code>.active</code>
                                    , its parents will also be
                                    <code>.active</code>
                                    . Scroll the area next to the navbar and watch the active class change.
                                </p>
                                <div class="row"><div class="col-2"><div class="list-group" id="list-example"><a class="list-group-item list-group-item-action active" href="#list-item-1">Item 1</a>
                                            <a class="list-group-item list-group-item-action" href="#list-item-2">Item
                                                2</a>
                                            <a class="list-group-item list-group-item-action" href="#list-item-3">Item
                                                3</a>
                                            <a class="list-group-item list-group-item-action" href="#list-item-4">Item
                                                4</a></div></div>
                                    <div class="col-10"><div class="overflow-auto mt-2 position-relative" data-bs-offset="0" data-bs-spy="scroll" data-bs-target="#list-example" style="height: 200px"><h4 id="list-item-1">Item 1</h4>
                                            <p>
                                                Ex consequat commodo adipisicing exercitation aute excepteur occaecat
                                                ullamco duis aliqua id magna ullamco eu. Do aute ipsum ipsum ullamco
                                                cillum consectetur ut et aute consectetur labore. Fugiat laborum
                                                incididunt tempor eu
                                                consequat enim dolore proident. Qui laborum do non excepteur nulla magna
                                                eiusmod consectetur in. Aliqua et aliqua officia quis et incididunt
                                                voluptate non anim reprehenderit adipisicing dolore ut consequat
                                                deserunt mollit
                                                dolore. Aliquip nulla enim veniam non fugiat id cupidatat nulla elit
                                                cupidatat commodo velit ut eiusmod cupidatat elit dolore.
                                            </p>
                                            <h4 id="list-item-2">Item 2</h4>
                                            <p>
                                                Quis magna Lorem anim amet ipsum do mollit sit cillum voluptate ex nulla
                                                tempor. Laborum consequat non elit enim exercitation cillum aliqua
                                                consequat id aliqua. Esse ex consectetur mollit voluptate est in duis
                                                laboris ad sit
                                                ipsum anim Lorem. Incididunt veniam velit elit elit veniam Lorem aliqua
                                                quis ullamco deserunt sit enim elit aliqua esse irure. Laborum nisi sit
                                                est tempor laborum mollit labore officia laborum excepteur commodo non
                                                commodo
                                                dolor excepteur commodo. Ipsum fugiat ex est consectetur ipsum commodo
                                                tempor sunt in proident.
                                            </p>
                                            <h4 id="list-item-3">Item 3</h4>
                                            <p>
                                                Quis anim sit do amet fugiat dolor velit sit ea ea do reprehenderit
                                                culpa duis. Nostrud aliqua ipsum fugiat minim proident occaecat
                                                excepteur aliquip culpa aute tempor reprehenderit. Deserunt tempor
                                                mollit elit ex pariatur
                                                dolore velit fugiat mollit culpa irure ullamco est ex ullamco excepteur.
                                            </p>
                                            <h4 id="list-item-4">Item 4</h4>
                                            <p>
                                                Quis anim sit do amet fugiat dolor velit sit ea ea do reprehenderit
                                                culpa duis. Nostrud aliqua ipsum fugiat minim proident occaecat
                                                excepteur aliquip culpa aute tempor reprehenderit. Deserunt tempor
                                                mollit elit ex pariatur
                                                dolore velit fugiat mollit culpa irure ullamco est ex ullamco excepteur.
                                            </p></div></div></div></div></div></div></div></div>
""";

    /// <summary>
    /// Blazor's dependency injection sets this before any lifecycle method runs, so it is non-null
    /// by the time OnAfterRenderAsync uses it. The default! initializer only silences the nullable
    /// warning and is never read as null.
    /// </summary>
    [Inject] private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// Builds the page by hand with fixed sequence numbers 0 to 18. Blazor's diffing matches frames
    /// by these numbers, so each call must keep the same constant on every render, and the numbers
    /// must rise in source order. Reusing a number or computing numbers at run time would make the
    /// diff pair up the wrong frames. Elements opened here are nested: wrapper, then content-page,
    /// then container-fluid. The three CloseElement calls unwind them in reverse order.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Outer wrapper element (sequence 0). Its class attribute must be added right after
        // OpenElement and before any child content, because the builder accepts attributes only
        // directly after the open frame.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "wrapper");
        // Topbar and Sidenav are opened and closed at once with no parameters, so they render with
        // their own defaults. They sit as the first two children of the wrapper.
        builder.OpenComponent<Topbar>(2);
        builder.CloseComponent();
        // Whitespace-only markup frames such as this one add only line breaks and indentation
        // between elements in the output HTML. They do not change the structure, but they still
        // use up a sequence number.
        builder.AddMarkupContent(3, "\r\n    ");
        builder.OpenComponent<Sidenav>(4);
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n\r\n    ");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "content-page");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "container-fluid");
        // The breadcrumb gets two string parameters by name, "SubTitle" = "UI" and "Title" =
        // "Scrollspy". These names must match public [Parameter] properties on PageBreadcrumb, or
        // rendering throws when the parameters are set.
        builder.OpenComponent<PageBreadcrumb>(10);
        builder.AddComponentParameter(11, "SubTitle", "UI");
        builder.AddComponentParameter(12, "Title", "Scrollspy");
        builder.CloseComponent();
        builder.AddMarkupContent(13, "\r\n\r\n            ");
        // Emits the whole static HTML block as one markup frame. Blazor treats it as a single
        // opaque unit in diffs, so changes that script makes to elements inside it are not undone
        // on re-render unless the string itself changes.
        builder.AddMarkupContent(14, ExamplesMarkup);
        // Closes container-fluid, so the Footer that follows sits inside content-page but outside
        // the padded container.
        builder.CloseElement();
        builder.AddMarkupContent(15, "\r\n\r\n        ");
        builder.OpenComponent<Footer>(16);
        builder.CloseComponent();
        // The first close ends content-page and the second ends the wrapper. Removing either would
        // shift Customizer into the wrong parent or leave the builder unbalanced.
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(17, "\r\n\r\n\r\n");
        // Customizer renders after the wrapper has closed, as a sibling of it rather than part of
        // the page layout. It is the last frame, at sequence 18.
        builder.OpenComponent<Customizer>(18);
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs after each render, but it only acts when firstRender is true, which holds once per
    /// component instance. This method does not run during static prerendering, and JavaScript
    /// interop is only available once the interactive circuit is connected, so the calls live here
    /// rather than in OnInitialized. Later re-renders skip both calls.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // loadConfig is awaited before loadApps starts, so loadApps can count on whatever
            // state loadConfig sets up. InvokeVoidAsync looks up each name as a global function on
            // window. If loadConfig is missing or throws, a JSException is raised, loadApps is
            // never called, and the error surfaces from this lifecycle method.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            // Called only after loadConfig has finished without error, and only on the first
            // render.
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Nested render-mode attribute applied to Scrollspy through its qualified name. Blazor reads
    /// Mode when it renders the routed component. It is private and sealed, so it can only mark
    /// this class.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Returns the built-in interactive server mode, so the component's events and lifecycle
        /// run on the server over the client connection rather than in the browser.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
