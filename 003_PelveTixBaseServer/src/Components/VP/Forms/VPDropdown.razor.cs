/*
 * Wraps the framework InputSelect for TValue and builds its option list on each render. The
 * options come from DataItems, Data, or the members of TValue when it is an enum. Each option's
 * text and value are read by reflection from the properties named by TextProperty and
 * ValueProperty. As in the other wrappers, binding parameters are forwarded unchanged and
 * attributes are resolved from parameters first, then from captured values.
 */
using System.Collections;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace PelveTix.Base.Server.Components.VP.Forms;

public class VPDropdown<TValue> : ComponentBase
{
    [Parameter]
    public TValue? Value { get; set; }

    [Parameter]
    public EventCallback<TValue> ValueChanged { get; set; }

    [Parameter]
    public Expression<Func<TValue?>>? ValueExpression { get; set; }

    [Parameter]
    public IEnumerable<TValue>? Data { get; set; }

    [Parameter]
    public IEnumerable? DataItems { get; set; }

    /// <summary>
    /// The property name is looked up case-insensitively on each item's runtime type. Enum items
    /// ignore it and use their member name.
    /// </summary>
    [Parameter]
    public string TextProperty { get; set; } = "Text";

    [Parameter]
    public string ValueProperty { get; set; } = "Value";

    [Parameter]
    public string? Id { get; set; }

    [Parameter]
    public string? Name { get; set; }

    [Parameter]
    public string? Placeholder { get; set; }

    [Parameter]
    public string? Class { get; set; }

    [Parameter]
    public string? Style { get; set; }

    [Parameter]
    public bool Disabled { get; set; }

    [Parameter(CaptureUnmatchedValues = true)]
    public IReadOnlyDictionary<string, object>? AdditionalAttributes { get; set; }

    private string? ResolvedId => Id ?? GetAttributeValue("id") ?? Name ?? GetAttributeValue("name");

    private string? ResolvedName => Name ?? GetAttributeValue("name") ?? Id ?? GetAttributeValue("id");

    private string? ResolvedStyle => Style ?? GetAttributeValue("style");

    private string CssClass => BuildCssClass("form-select", Class, GetAttributeValue("class"));

    /// <summary>
    /// InputSelect needs a ValueExpression. The fallback binds it to this component's own Value
    /// rather than to a parent model field.
    /// </summary>
    private Expression<Func<TValue?>> ResolvedValueExpression => ValueExpression ?? (() => Value);

    /// <summary>
    /// DataItems takes priority over Data. When both are null, the enum members of TValue are used,
    /// and a non-enum TValue yields no options at all, leaving only the placeholder.
    /// </summary>
    private IEnumerable<object> Items => DataItems?.Cast<object>()
        ?? Data?.Cast<object>()
        ?? GetEnumItems().Cast<object>();

    private IReadOnlyDictionary<string, object>? InputAttributes => FilterAttributes("id", "name", "style", "class");

    private IEnumerable<TValue> GetEnumItems()
    {
        // Unwrapping Nullable lets a dropdown typed as an enum's nullable form still list that
        // enum's members.
        var type = Nullable.GetUnderlyingType(typeof(TValue)) ?? typeof(TValue);
        return type.IsEnum ? Enum.GetValues(type).Cast<TValue>() : [];
    }

    /// <summary>
    /// For an item with Text "Red" and Value 1, this returns "Red". If the named property is
    /// missing or null, the item's own ToString is used instead.
    /// </summary>
    private string GetItemText(object item)
    {
        if (item is null)
        {
            return string.Empty;
        }

        if (item.GetType().IsEnum)
        {
            return item.ToString() ?? string.Empty;
        }

        return GetPropertyValue(item, TextProperty)?.ToString() ?? item.ToString() ?? string.Empty;
    }

    /// <summary>
    /// An option's value string has to equal TValue's ToString form for InputSelect to show it as
    /// selected. For enums, both sides use the member name.
    /// </summary>
    private string GetItemValue(object item)
    {
        if (item is null)
        {
            return string.Empty;
        }

        if (item.GetType().IsEnum)
        {
            return item.ToString() ?? string.Empty;
        }

        return GetPropertyValue(item, ValueProperty)?.ToString() ?? item.ToString() ?? string.Empty;
    }

    /// <summary>
    /// Only public instance properties are searched, and "text" matches a property named Text. A
    /// missing property gives null, which sends the callers to their ToString fallback.
    /// </summary>
    private static object? GetPropertyValue(object item, string propertyName)
    {
        if (item is null || string.IsNullOrWhiteSpace(propertyName))
        {
            return null;
        }

        return item.GetType().GetProperty(propertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase)?.GetValue(item);
    }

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
        builder.OpenComponent<InputSelect<TValue>>(0);
        builder.AddComponentParameter(1, "id", ResolvedId);
        builder.AddComponentParameter(2, "name", ResolvedName);
        builder.AddComponentParameter(3, "class", CssClass);
        builder.AddComponentParameter(4, "style", ResolvedStyle);
        builder.AddComponentParameter(5, "disabled", Disabled);
        builder.AddComponentParameter(6, "Value", Value);
        builder.AddComponentParameter(7, "ValueChanged", EventCallback.Factory.Create<TValue>(this, ValueChanged));
        builder.AddComponentParameter(8, "ValueExpression", ResolvedValueExpression);
        builder.AddMultipleAttributes(9, InputAttributes);
        // The options are supplied as InputSelect's child content, so the inner select element
        // wraps them.
        builder.AddAttribute(10, "ChildContent", (RenderFragment)(childBuilder =>
        {
            // The placeholder option carries an empty value, so choosing it sends an empty string
            // for InputSelect to parse into TValue.
            if (!string.IsNullOrWhiteSpace(Placeholder))
            {
                childBuilder.OpenElement(11, "option");
                childBuilder.AddAttribute(12, "value");
                childBuilder.AddContent(13, Placeholder);
                childBuilder.CloseElement();
            }

            // Items is re-evaluated on every render, so changes to the data source appear on the
            // next render. The repeated sequence numbers inside the loop are the expected form for
            // content produced in a loop.
            foreach (var item in Items)
            {
                childBuilder.OpenElement(14, "option");
                childBuilder.AddAttribute(15, "value", GetItemValue(item));
                childBuilder.AddContent(16, GetItemText(item));
                childBuilder.CloseElement();
            }
        }));
        builder.CloseComponent();
    }
}
