/*
 * Renders an alert box whose colour class comes from AlertStyle and whose body is the caller's
 * ChildContent. When AllowClose is set, it adds a close button that calls the Close callback. The
 * component holds no visibility state, so hiding the alert after a close is up to the parent's
 * handler.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace PelveTix.Base.Server.Components.VP.Forms;

public class VPAlert : ComponentBase
{
    [Parameter]
    public VPAlertStyle AlertStyle { get; set; }

    [Parameter]
    public VPAlertVariant Variant { get; set; }

    [Parameter]
    public bool AllowClose { get; set; }

    [Parameter]
    public EventCallback Close { get; set; }

    [Parameter]
    public string? Class { get; set; }

    [Parameter]
    public string? Style { get; set; }

    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    [Parameter(CaptureUnmatchedValues = true)]
    public IReadOnlyDictionary<string, object>? AdditionalAttributes { get; set; }

    /// <summary>
    /// Null and blank parts are dropped by BuildCssClass. For example, Warning with AllowClose
    /// false and Class "mb-2" gives "alert alert-warning mb-2".
    /// </summary>
    private string CssClass => BuildCssClass("alert", GetAlertStyleClass(), AllowClose ? "alert-dismissible d-flex align-items-start gap-3" : null, Class);

    private IReadOnlyDictionary<string, object>? AlertAttributes => AdditionalAttributes;

    /// <summary>
    /// With no handler bound, a click completes without doing anything, and the alert stays on
    /// screen.
    /// </summary>
    private Task HandleClose()
    {
        if (!Close.HasDelegate)
        {
            return Task.CompletedTask;
        }

        return Close.InvokeAsync();
    }

    private string GetAlertStyleClass()
    {
        // Any value other than the three named styles falls back to alert-info.
        return AlertStyle switch
        {
            VPAlertStyle.Success => "alert-success",
            VPAlertStyle.Warning => "alert-warning",
            VPAlertStyle.Danger => "alert-danger",
            _ => "alert-info"
        };
    }

    private static string BuildCssClass(params string?[] classes)
    {
        return string.Join(" ", classes.Where(x => !string.IsNullOrWhiteSpace(x)));
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        // Captured attributes go first, so the class, style and role written after them take
        // precedence for the same names.
        builder.AddMultipleAttributes(1, AlertAttributes);
        builder.AddAttribute(2, "class", CssClass);
        builder.AddAttribute(3, "style", Style);
        builder.AddAttribute(4, "role", "alert");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "vp-alert-content flex-grow-1");
        builder.AddContent(7, ChildContent);
        builder.CloseElement();

        // The button and its callback exist only while AllowClose is true, so turning it off
        // removes both from the render tree.
        if (AllowClose)
        {
            builder.OpenElement(8, "button");
            builder.AddAttribute(9, "type", "button");
            builder.AddAttribute(10, "class", "btn-close");
            builder.AddAttribute(11, "aria-label", "Close");
            builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleClose));
            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
