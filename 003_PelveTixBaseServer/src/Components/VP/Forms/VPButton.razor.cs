/*
 * Renders a button whose type, classes and style are resolved from its own parameters, with
 * matching captured attributes used as a fallback. IsBusy adds a spinner and also disables the
 * button, and an optional icon class is normalized before rendering. Clicks reach the Click
 * callback only while the button is enabled.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace PelveTix.Base.Server.Components.VP.Forms;

public class VPButton : ComponentBase
{
    [Parameter]
    public string? Text { get; set; }

    [Parameter]
    public string? Icon { get; set; }

    [Parameter]
    public string? HtmlType { get; set; } = "button";

    [Parameter]
    public string? Style { get; set; }

    [Parameter]
    public string? Class { get; set; }

    [Parameter]
    public bool IsBusy { get; set; }

    [Parameter]
    public bool Disabled { get; set; }

    [Parameter]
    public EventCallback<MouseEventArgs> Click { get; set; }

    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    [Parameter]
    public string? ButtonType { get; set; }

    [Parameter(CaptureUnmatchedValues = true)]
    public IReadOnlyDictionary<string, object>? AdditionalAttributes { get; set; }

    /// <summary>
    /// Busy counts as disabled, so a pending operation both greys the button out and blocks
    /// OnClick.
    /// </summary>
    private bool IsDisabled => Disabled || IsBusy;

    private string? ResolvedStyle => Style ?? GetAttributeValue("style");

    private bool HasText => !string.IsNullOrWhiteSpace(Text) || ChildContent is not null;

    /// <summary>
    /// Matching is case-insensitive: "SUBMIT" gives "submit", and "foo" gives "button". A blank
    /// ButtonType uses HtmlType, which defaults to "button", so the captured "type" attribute is
    /// reached only when HtmlType is explicitly null.
    /// </summary>
    private string ResolvedButtonType => ButtonType switch
    {
        _ when string.IsNullOrWhiteSpace(ButtonType) => HtmlType ?? GetAttributeValue("type") ?? "button",
        { } value when value.Equals("Submit", StringComparison.OrdinalIgnoreCase) => "submit",
        { } value when value.Equals("Reset", StringComparison.OrdinalIgnoreCase) => "reset",
        _ => "button"
    };

    /// <summary>
    /// Captured and parameter classes are appended rather than replaced: Class "w-100" plus a
    /// captured class "mt-2" gives "btn btn-primary w-100 mt-2".
    /// </summary>
    private string CssClass => BuildCssClass("btn", "btn-primary", Class, GetAttributeValue("class"));

    /// <summary>
    /// These names are removed because the render writes them itself. A captured "disabled" is
    /// simply discarded, so only Disabled and IsBusy control it.
    /// </summary>
    private IReadOnlyDictionary<string, object>? ButtonAttributes => FilterAttributes("class", "style", "type", "disabled");

    /// <summary>
    /// Examples: "home" becomes "ti ti-home", "ti-home" becomes "ti ti-home", and any value
    /// containing a space, such as "x y", is returned unchanged.
    /// </summary>
    private string? IconCssClass
    {
        get
        {
            if (string.IsNullOrWhiteSpace(Icon))
            {
                return null;
            }

            if (Icon.Contains(' '))
            {
                return Icon;
            }

            if (Icon.StartsWith("ti-", StringComparison.OrdinalIgnoreCase))
            {
                return $"ti {Icon}";
            }

            if (Icon.StartsWith("ti ", StringComparison.OrdinalIgnoreCase))
            {
                return Icon;
            }

            return $"ti ti-{Icon}";
        }
    }

    /// <summary>
    /// This check runs again on the server even though the disabled attribute is already rendered.
    /// </summary>
    private async Task OnClick(MouseEventArgs e)
    {
        if (IsDisabled)
        {
            return;
        }

        if (Click.HasDelegate)
        {
            await Click.InvokeAsync(e);
        }
    }

    /// <summary>
    /// Key matching is case-insensitive. When no key matches, FirstOrDefault yields a default pair
    /// whose Value is null, so the method returns null.
    /// </summary>
    private string? GetAttributeValue(string name)
    {
        if (AdditionalAttributes is null)
        {
            return null;
        }

        return AdditionalAttributes.FirstOrDefault(x => string.Equals(x.Key, name, StringComparison.OrdinalIgnoreCase)).Value?.ToString();
    }

    /// <summary>
    /// Builds a new dictionary without the listed names, comparing keys case-insensitively. Returns
    /// null when nothing was captured.
    /// </summary>
    private IReadOnlyDictionary<string, object>? FilterAttributes(params string[] names)
    {
        if (AdditionalAttributes is null)
        {
            return null;
        }

        return AdditionalAttributes
            .Where(x => !names.Any(name => string.Equals(x.Key, name, StringComparison.OrdinalIgnoreCase)))
            .ToDictionary(x => x.Key, x => x.Value);
    }

    private static string BuildCssClass(params string?[] classes)
    {
        return string.Join(" ", classes.Where(x => !string.IsNullOrWhiteSpace(x)));
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddMultipleAttributes(1, ButtonAttributes);
        builder.AddAttribute(2, "type", ResolvedButtonType);
        builder.AddAttribute(3, "class", CssClass);
        builder.AddAttribute(4, "style", ResolvedStyle);
        // A false value leaves the disabled attribute out of the rendered button.
        builder.AddAttribute(5, "disabled", IsDisabled);
        builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClick));

        if (IsBusy)
        {
            builder.AddMarkupContent(7, "<span class=\"spinner-border spinner-border-sm me-2\" role=\"status\" aria-hidden=\"true\"></span>");
        }

        if (!string.IsNullOrWhiteSpace(Icon))
        {
            builder.OpenElement(8, "i");
            // The me-1 spacing is added only when visible text or child content follows the icon.
            // Whitespace-only Text does not count as text.
            builder.AddAttribute(9, "class", HasText ? IconCssClass + " me-1" : IconCssClass);
            builder.AddAttribute(10, "aria-hidden", "true");
            builder.CloseElement();
        }

        // ChildContent wins over Text. When both are set, Text is not rendered.
        if (ChildContent is not null)
        {
            builder.AddContent(11, ChildContent);
        }
        else
        {
            builder.AddContent(12, Text);
        }

        builder.CloseElement();
    }
}
