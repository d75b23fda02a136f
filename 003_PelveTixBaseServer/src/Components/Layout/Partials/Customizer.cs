using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace PelveTix.Base.Server.Components.Layout.Partials;

/// <summary>
/// Theme settings panel that the topbar's settings button opens (#theme-settings-offcanvas). The
/// radio inputs name the html attribute they set; loadConfig applies and stores the choice.
/// </summary>
public class Customizer : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<div class=\"offcanvas offcanvas-end overflow-hidden\" tabindex=\"-1\" id=\"theme-settings-offcanvas\"><div class=\"d-flex justify-content-between text-bg-primary gap-2 p-3\"><h5 class=\"mb-0 fw-bold\">Theme Settings</h5>"
            + "<button type=\"button\" class=\"btn-close btn-close-white\" data-bs-dismiss=\"offcanvas\" aria-label=\"Close\"></button></div>"
            + "<div class=\"offcanvas-body p-3\"><h5 class=\"mb-3 fw-bold\">Color Scheme</h5><div class=\"d-flex gap-3\">"
            + "<label class=\"form-check\"><input class=\"form-check-input\" type=\"radio\" name=\"data-bs-theme\" value=\"light\"> Light</label>"
            + "<label class=\"form-check\"><input class=\"form-check-input\" type=\"radio\" name=\"data-bs-theme\" value=\"dark\"> Dark</label></div></div>"
            + "<div class=\"offcanvas-footer border-top p-3 text-center\"><button type=\"button\" class=\"btn btn-light w-100\" id=\"reset-layout\">Reset</button></div></div>");
    }
}
