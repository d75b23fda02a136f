/*
 * Serves the Animation plugin demo page as a hand-written Blazor component. BuildRenderTree wraps
 * a fixed HTML block in the shared layout components, and OnAfterRenderAsync then sets up
 * client-side behavior through JS interop. The page content is a constant string emitted as one
 * markup frame, so C# holds no per-button state and attaches no event handlers to the animation
 * links. The nested render-mode attribute makes the component run interactively on the server over
 * a live circuit. The interop work runs once per component instance, after the first interactive
 * render, in a fixed order: import the page module, then call three global functions.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Plugins;

/// <summary>
/// Maps this URL path to the component; the template has no parameters, so nothing from the URL is
/// bound to properties.
/// </summary>
[Route("/blazor/plugins/animation")]
[Animation.ServerRenderMode]
public class Animation: ComponentBase
{
    /// <summary>
    /// The DI container fills this before any lifecycle method runs; default! only silences the
    /// nullable warning, so reading it from a constructor would still give null.
    /// </summary>
    [Inject] IJSRuntime JsRuntime { get; set; } = default!;
    /// <summary>
    /// Holds the module reference once OnAfterRenderAsync has imported it. It stays null until that
    /// first-render import completes, and it stays null for the instance's lifetime if the import
    /// throws.
    /// </summary>
    IJSObjectReference? _module0;

    /// <summary>
    /// This is the static page body, emitted verbatim by AddMarkupContent. As a raw string literal,
    /// it has the indentation left of the closing quotes stripped from every line, and its HTML
    /// quotes need no escaping. The hooks a script can find here are the box with id animation_box
    /// and the links with class animation_select, each carrying its effect name in data-animation.
    /// Because the links use href "#", a click with no script attached only moves to the empty
    /// fragment. Editing this text changes no C# behavior.
    /// </summary>
    private const string PageMarkup = """
        <div class="container"><div class="row"><div class="col-12"><div class="card"><div class="card-header"><h4 class="card-title">Animate.css</h4></div>
            <div class="card-body"><p class="text-muted">
                    A cross-browser library of CSS animations. Animate.css is a bunch of cool, fun, and
                    cross-browser animations for you to use in your projects. Great for emphasis, home
                    pages, sliders, and general just-add-water-awesomeness.
                </p>
                <div class="row g-lg-4"><div class="col-sm-4"><div class="card card-top-sticky overflow-hidden"><div class="card-body"><div class="animate__animated" id="animation_box"><img alt="user" class="img-fluid rounded" src="/base/inspinia-blazor/images/blog/blog-1.jpg"></div>
                                <p class="mt-3 text-muted text-center mb-0">Example box for animation
                                    effect.</p></div></div></div>
                    <div class="col-lg-8"><div class="alert alert-info">Click any of the buttons below to see the
                            animation effect applied to the box on the left.</div>
                        <div class="accordion" id="animationAccordion"><div class="accordion-item"><h2 class="accordion-header" id="headingAttention"><button class="accordion-button" data-bs-target="#collapseAttention" data-bs-toggle="collapse" type="button">Attention
                                        Seekers</button></h2>
                                <div class="accordion-collapse collapse show" data-bs-parent="#animationAccordion" id="collapseAttention"><div class="accordion-body d-flex flex-wrap gap-2"><a class="btn btn-light animation_select" data-animation="bounce" href="#">bounce</a>
                                        <a class="btn btn-light animation_select" data-animation="flash" href="#">flash</a>
                                        <a class="btn btn-light animation_select" data-animation="pulse" href="#">pulse</a>
                                        <a class="btn btn-light animation_select" data-animation="rubberBand" href="#">rubberBand</a>
                                        <a class="btn btn-light animation_select" data-animation="shakeX" href="#">shakeX</a>
                                        <a class="btn btn-light animation_select" data-animation="shakeY" href="#">shakeY</a>
                                        <a class="btn btn-light animation_select" data-animation="headShake" href="#">headShake</a>
                                        <a class="btn btn-light animation_select" data-animation="swing" href="#">swing</a>
                                        <a class="btn btn-light animation_select" data-animation="tada" href="#">tada</a>
                                        <a class="btn btn-light animation_select" data-animation="wobble" href="#">wobble</a>
                                        <a class="btn btn-light animation_select" data-animation="jello" href="#">jello</a>
                                        <a class="btn btn-light animation_select" data-animation="heartBeat" href="#">heartBeat</a></div></div></div>

                            <div class="accordion-item"><h2 class="accordion-header" id="headingBounceIn"><button class="accordion-button collapsed" data-bs-target="#collapseBounceIn" data-bs-toggle="collapse" type="button">Bouncing Entrances</button></h2>
                                <div class="accordion-collapse collapse" data-bs-parent="#animationAccordion" id="collapseBounceIn"><div class="accordion-body d-flex flex-wrap gap-2"><a class="btn btn-light animation_select" data-animation="bounceIn" href="#">bounceIn</a>
                                        <a class="btn btn-light animation_select" data-animation="bounceInDown" href="#">bounceInDown</a>
                                        <a class="btn btn-light animation_select" data-animation="bounceInLeft" href="#">bounceInLeft</a>
                                        <a class="btn btn-light animation_select" data-animation="bounceInRight" href="#">bounceInRight</a>
                                        <a class="btn btn-light animation_select" data-animation="bounceInUp" href="#">bounceInUp</a></div></div></div>

                            <div class="accordion-item"><h2 class="accordion-header" id="headingFadeIn"><button class="accordion-button collapsed" data-bs-target="#collapseFadeIn" data-bs-toggle="collapse" type="button">Fading Entrances</button></h2>
                                <div class="accordion-collapse collapse" data-bs-parent="#animationAccordion" id="collapseFadeIn"><div class="accordion-body d-flex flex-wrap gap-2"><a class="btn btn-light animation_select" data-animation="fadeIn" href="#">fadeIn</a>
                                        <a class="btn btn-light animation_select" data-animation="fadeInDown" href="#">fadeInDown</a>
                                        <a class="btn btn-light animation_select" data-animation="fadeInLeft" href="#">fadeInLeft</a>
                                        <a class="btn btn-light animation_select" data-animation="fadeInRight" href="#">fadeInRight</a>
                                        <a class="btn btn-light animation_select" data-animation="fadeInUp" href="#">fadeInUp</a></div></div></div>

                            <div class="accordion-item"><h2 class="accordion-header" id="headingFadeOut"><button class="accordion-button collapsed" data-bs-target="#collapseFadeOut" data-bs-toggle="collapse" type="button">Fading Exits</button></h2>
                                <div class="accordion-collapse collapse" data-bs-parent="#animationAccordion" id="collapseFadeOut"><div class="accordion-body d-flex flex-wrap gap-2"><a class="btn btn-light animation_select" data-animation="fadeOut" href="#">fadeOut</a>
                                        <a class="btn btn-light animation_select" data-animation="fadeOutDown" href="#">fadeOutDown</a>
                                        <a class="btn btn-light animation_select" data-animation="fadeOutLeft" href="#">fadeOutLeft</a>
                                        <a class="btn btn-light animation_select" data-animation="fadeOutRight" href="#">fadeOutRight</a>
                                        <a class="btn btn-light animation_select" data-animation="fadeOutUp" href="#">fadeOutUp</a></div></div></div>

                            <div class="accordion-item"><h2 class="accordion-header" id="headingFlip"><button class="accordion-button collapsed" data-bs-target="#collapseFlip" data-bs-toggle="collapse" type="button">Flippers</button></h2>
                                <div class="accordion-collapse collapse" data-bs-parent="#animationAccordion" id="collapseFlip"><div class="accordion-body d-flex flex-wrap gap-2"><a class="btn btn-light animation_select" data-animation="flip" href="#">flip</a>
                                        <a class="btn btn-light animation_select" data-animation="flipInX" href="#">flipInX</a>
                                        <a class="btn btn-light animation_select" data-animation="flipInY" href="#">flipInY</a>
                                        <a class="btn btn-light animation_select" data-animation="flipOutX" href="#">flipOutX</a>
                                        <a class="btn btn-light animation_select" data-animation="flipOutY" href="#">flipOutY</a></div></div></div>

                            <div class="accordion-item"><h2 class="accordion-header" id="headingLightSpeed"><button class="accordion-button collapsed" data-bs-target="#collapseLightSpeed" data-bs-toggle="collapse" type="button">Light Speed</button></h2>
                                <div class="accordion-collapse collapse" data-bs-parent="#animationAccordion" id="collapseLightSpeed"><div class="accordion-body d-flex flex-wrap gap-2"><a class="btn btn-light animation_select" data-animation="lightSpeedInLeft" href="#">lightSpeedInLeft</a>
                                        <a class="btn btn-light animation_select" data-animation="lightSpeedInRight" href="#">lightSpeedInRight</a>
                                        <a class="btn btn-light animation_select" data-animation="lightSpeedOutLeft" href="#">lightSpeedOutLeft</a>
                                        <a class="btn btn-light animation_select" data-animation="lightSpeedOutRight" href="#">lightSpeedOutRight</a></div></div></div>

                            <div class="accordion-item"><h2 class="accordion-header" id="headingRotate"><button class="accordion-button collapsed" data-bs-target="#collapseRotate" data-bs-toggle="collapse" type="button">Rotate</button></h2>
                                <div class="accordion-collapse collapse" data-bs-parent="#animationAccordion" id="collapseRotate"><div class="accordion-body d-flex flex-wrap gap-2"><a class="btn btn-light animation_select" data-animation="rotateIn" href="#">rotateIn</a>
                                        <a class="btn btn-light animation_select" data-animation="rotateInDownLeft" href="#">rotateInDownLeft</a>
                                        <a class="btn btn-light animation_select" data-animation="rotateInDownRight" href="#">rotateInDownRight</a>
                                        <a class="btn btn-light animation_select" data-animation="rotateInUpLeft" href="#">rotateInUpLeft</a>
                                        <a class="btn btn-light animation_select" data-animation="rotateInUpRight" href="#">rotateInUpRight</a></div></div></div>

                            <div class="accordion-item"><h2 class="accordion-header" id="headingZoom"><button class="accordion-button collapsed" data-bs-target="#collapseZoom" data-bs-toggle="collapse" type="button">Zoom</button></h2>
                                <div class="accordion-collapse collapse" data-bs-parent="#animationAccordion" id="collapseZoom"><div class="accordion-body d-flex flex-wrap gap-2"><a class="btn btn-light animation_select" data-animation="zoomIn" href="#">zoomIn</a>
                                        <a class="btn btn-light animation_select" data-animation="zoomInDown" href="#">zoomInDown</a>
                                        <a class="btn btn-light animation_select" data-animation="zoomInLeft" href="#">zoomInLeft</a>
                                        <a class="btn btn-light animation_select" data-animation="zoomInRight" href="#">zoomInRight</a>
                                        <a class="btn btn-light animation_select" data-animation="zoomInUp" href="#">zoomInUp</a>
                                        <a class="btn btn-light animation_select" data-animation="zoomOut" href="#">zoomOut</a>
                                        <a class="btn btn-light animation_select" data-animation="zoomOutDown" href="#">zoomOutDown</a>
                                        <a class="btn btn-light animation_select" data-animation="zoomOutLeft" href="#">zoomOutLeft</a>
                                        <a class="btn btn-light animation_select" data-animation="zoomOutRight" href="#">zoomOutRight</a>
                                        <a class="btn btn-light animation_select" data-animation="zoomOutUp" href="#">zoomOutUp</a></div></div></div>

                            <div class="accordion-item"><h2 class="accordion-header" id="headingSlide"><button class="accordion-button collapsed" data-bs-target="#collapseSlide" data-bs-toggle="collapse" type="button">Sliding</button></h2>
                                <div class="accordion-collapse collapse" data-bs-parent="#animationAccordion" id="collapseSlide"><div class="accordion-body d-flex flex-wrap gap-2"><a class="btn btn-light animation_select" data-animation="slideInDown" href="#">slideInDown</a>
                                        <a class="btn btn-light animation_select" data-animation="slideInLeft" href="#">slideInLeft</a>
                                        <a class="btn btn-light animation_select" data-animation="slideInRight" href="#">slideInRight</a>
                                        <a class="btn btn-light animation_select" data-animation="slideInUp" href="#">slideInUp</a>
                                        <a class="btn btn-light animation_select" data-animation="slideOutDown" href="#">slideOutDown</a>
                                        <a class="btn btn-light animation_select" data-animation="slideOutLeft" href="#">slideOutLeft</a>
                                        <a class="btn btn-light animation_select" data-animation="slideOutRight" href="#">slideOutRight</a>
                                        <a class="btn btn-light animation_select" data-animation="slideOutUp" href="#">slideOutUp</a></div></div></div>

                            <div class="accordion-item"><h2 class="accordion-header" id="headingSpecial"><button class="accordion-button collapsed" data-bs-target="#collapseSpecial" data-bs-toggle="collapse" type="button">Special</button></h2>
                                <div class="accordion-collapse collapse" data-bs-parent="#animationAccordion" id="collapseSpecial"><div class="accordion-body d-flex flex-wrap gap-2"><a class="btn btn-light animation_select" data-animation="hinge" href="#">hinge</a>
                                        <a class="btn btn-light animation_select" data-animation="jackInTheBox" href="#">jackInTheBox</a>
                                        <a class="btn btn-light animation_select" data-animation="rollIn" href="#">rollIn</a>
                                        <a class="btn btn-light animation_select" data-animation="rollOut" href="#">rollOut</a></div></div></div></div></div></div></div></div></div></div></div>
        """;

    /// <summary>
    /// Emits the layout shell around the markup. Sequence numbers 0 to 13 are literal and increase
    /// in source order, which the Blazor diff relies on to match frames between renders; computing
    /// or reusing them would make it pair unrelated frames. Each OpenElement must meet its
    /// CloseElement and each OpenComponent its CloseComponent, because that pairing alone decides
    /// what nests inside what.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // This is the outer wrapper div; Topbar and Sidenav sit directly inside it, ahead of the
        // content area.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "wrapper");
        builder.OpenComponent<Topbar>(2);
        builder.CloseComponent();
        builder.OpenComponent<Sidenav>(3);
        builder.CloseComponent();
        // The content-page div stays open until after Footer, so Footer is a sibling of
        // container-fluid inside content-page rather than part of container-fluid.
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "content-page");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "container-fluid");
        // PageBreadcrumb receives its two string parameters by name. A name with no matching
        // parameter on that component fails when parameters are applied at runtime, not at compile
        // time.
        builder.OpenComponent<PageBreadcrumb>(8);
        builder.AddComponentParameter(9, "Title", "Animation");
        builder.AddComponentParameter(10, "SubTitle", "Plugins");
        builder.CloseComponent();
        // The whole constant goes in as a single markup frame at sequence 11, and Blazor does not
        // diff inside it. Since the string never changes, later renders leave these elements
        // alone, including any changes scripts make to them.
        builder.AddMarkupContent(11, PageMarkup);
        // Closes container-fluid, opened at sequence 6, so Footer lands after it.
        builder.CloseElement();
        builder.OpenComponent<Footer>(12);
        builder.CloseComponent();
        // Closes content-page; the next call closes the wrapper opened at sequence 0.
        builder.CloseElement();
        builder.CloseElement();
        // Customizer is rendered after the wrapper closes, so it is a top-level sibling of the
        // wrapper and not inside the page layout.
        builder.OpenComponent<Customizer>(13);
        builder.CloseComponent();
    }

    /// <summary>
    /// This runs after every render. Under InteractiveServer it is not called during server
    /// prerendering, so the JS calls below only happen once the browser is connected over the
    /// circuit.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // firstRender is true on only one call per component instance, so the import and the three
        // setup calls run once; later re-renders of this instance skip them all.
        if (firstRender)
        {
            // Uses the browser's dynamic import through interop, and the loaded module comes back
            // as an object reference. The path is rooted at the site, so it resolves the same from
            // any route.
            var module0 = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/plugins-animation.js");
            // Kept on the instance so the module reference outlives this method call.
            _module0 = module0;
            // This call and the two after it are resolved by name on the global window object, not
            // through _module0, and each awaits the one before. They start only after the import
            // has finished, and an exception from any awaited call stops the calls after it.
            await JsRuntime.InvokeVoidAsync("loadPluginsAnimation");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// A private, sealed render-mode attribute; only the [ServerRenderMode] on this class can apply
    /// it, and Clipboard declares an identical one of its own.
    /// </summary>
    private sealed class ServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Returns InteractiveServer, so the component renders on the server and pushes UI updates
        /// over a real-time connection; that mode is what lets OnAfterRenderAsync reach the browser
        /// at all.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
