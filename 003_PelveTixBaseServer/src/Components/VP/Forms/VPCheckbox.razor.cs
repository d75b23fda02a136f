/*
 * Wraps the framework InputCheckbox and forwards Value, ValueChanged and ValueExpression to it, so
 * the parent's binding drives the inner input. Id, name, style and class are resolved from this
 * component's parameters first, then from captured attributes. The remaining captured attributes
 * are passed through unchanged.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace PelveTix.Base.Server.Components.VP.Forms;

public class VPCheckbox : ComponentBase
{
    [Parameter]
    public bool Value { get; set; }

    [Parameter]
    public EventCallback<bool> ValueChanged { get; set; }

    [Parameter]
    public Expression<Func<bool>>? ValueExpression { get; set; }

    [Parameter]
    public string? Id { get; set; }

    [Parameter]
    public string? Name { get; set; }

    [Parameter]
    public string? Class { get; set; }

    [Parameter]
    public string? Style { get; set; }

    [Parameter]
    public bool Disabled { get; set; }

    [Parameter(CaptureUnmatchedValues = true)]
    public IReadOnlyDictionary<string, object>? AdditionalAttributes { get; set; }

    /// <summary>
    /// Id and name fall back on each other. Passing only Name="agree" gives both id and name the
    /// value "agree".
    /// </summary>
    private string? ResolvedId => Id ?? GetAttributeValue("id") ?? Name ?? GetAttributeValue("name");

    private string? ResolvedName => Name ?? GetAttributeValue("name") ?? Id ?? GetAttributeValue("id");

    private string? ResolvedStyle => Style ?? GetAttributeValue("style");

    private string CssClass => BuildCssClass("form-check-input", Class, GetAttributeValue("class"));

    /// <summary>
    /// InputCheckbox needs a ValueExpression. Without one from the caller, the fallback points at
    /// this component's own Value property, so validation messages keyed to the parent model's
    /// field will not match it.
    /// </summary>
    private Expression<Func<bool>> ResolvedValueExpression => ValueExpression ?? (() => Value);

    /// <summary>
    /// These keys are removed because they are passed explicitly above. Other captured keys,
    /// including "disabled", pass through.
    /// </summary>
    private IReadOnlyDictionary<string, object>? InputAttributes => FilterAttributes("id", "name", "style", "class");

    private string? GetAttributeValue(string name)
    {
        if (AdditionalAttributes is null)
        {
            return null;
        }

        return AdditionalAttributes.FirstOrDefault(x => string.Equals(x.Key, name, StringComparison.OrdinalIgnoreCase)).Value?.ToString();
    }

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
        builder.OpenComponent<InputCheckbox>(0);
        // The lowercase names are not declared parameters of InputCheckbox, so they land in its
        // captured attributes and are emitted on the input element.
        builder.AddComponentParameter(1, "id", ResolvedId);
        builder.AddComponentParameter(2, "name", ResolvedName);
        builder.AddComponentParameter(3, "class", CssClass);
        builder.AddComponentParameter(4, "style", ResolvedStyle);
        builder.AddComponentParameter(5, "disabled", Disabled);
        builder.AddComponentParameter(6, "Value", Value);
        // Changes go straight to the parent's callback. This component never updates its own
        // Value, so the new state arrives through the parent re-rendering with a new Value.
        builder.AddComponentParameter(7, "ValueChanged", EventCallback.Factory.Create<bool>(this, ValueChanged));
        builder.AddComponentParameter(8, "ValueExpression", ResolvedValueExpression);
        // Passing captured attributes last lets them sit alongside the explicit values without
        // repeating the keys already filtered out.
        builder.AddMultipleAttributes(9, InputAttributes);
        builder.CloseComponent();
    }
}
