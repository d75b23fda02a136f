using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace PelveTix.Base.Server.Components.VP.Forms;

/// <summary>
/// Wraps InputText and renders it with computed attributes. A named parameter wins over a
/// same-named entry in AdditionalAttributes, and those names are removed from the pass-through set
/// so that no attribute is emitted twice.
/// </summary>
public class VPTextBox : ComponentBase
{
    /// <summary>
    /// Текущее значение текстового поля.
    /// </summary>
    [Parameter]
    public string? Value { get; set; }

    /// <summary>
    /// Событие изменения значения (для двустороннего связывания @bind-Value).
    /// </summary>
    [Parameter]
    public EventCallback<string> ValueChanged { get; set; }

    /// <summary>
    /// Лямбда для определения модели (нужна для @bind-Value и проверок Blazor).
    /// </summary>
    [Parameter]
    public Expression<Func<string>>? ValueExpression { get; set; }

    /// <summary>
    /// HTML-атрибут id.
    /// </summary>
    [Parameter]
    public string? Id { get; set; }

    /// <summary>
    /// HTML-атрибут name.
    /// </summary>
    [Parameter]
    public string? Name { get; set; }

    /// <summary>
    /// Текст-подсказка внутри пустого поля.
    /// </summary>
    [Parameter]
    public string? Placeholder { get; set; }

    /// <summary>
    /// Дополнительные CSS-классы (например, "mb-3 col-md-6").
    /// </summary>
    [Parameter]
    public string? Class { get; set; }

    /// <summary>
    /// Inline-стили (например, "width: 200px").
    /// </summary>
    [Parameter]
    public string? Style { get; set; }

    /// <summary>
    /// Делает поле неактивным (серым, нельзя редактировать).
    /// </summary>
    [Parameter]
    public bool Disabled { get; set; }

    /// <summary>
    /// Делает поле только для чтения (видно, но не изменить).
    /// </summary>
    [Parameter]
    public bool ReadOnly { get; set; }

    /// <summary>
    /// Тип поля: "text" (по умолчанию), "password", "email", "number".
    /// </summary>
    [Parameter]
    public string Type { get; set; } = "text";

    /// <summary>
    /// Любые другие HTML-атрибуты, которые не названы выше.
    /// </summary>
    [Parameter(CaptureUnmatchedValues = true)]
    public IReadOnlyDictionary<string, object>? AdditionalAttributes { get; set; }

    // Внутренний id: если явный id не задан — берём атрибут id либо name с формы.
    private string? ResolvedId => Id ?? GetAttributeValue("id") ?? Name ?? GetAttributeValue("name");

    /// <summary>
    /// Name falls back to Id when no name is given. For example, Id="email" with no Name renders
    /// both id and name as "email".
    /// </summary>
    private string? ResolvedName => Name ?? GetAttributeValue("name") ?? Id ?? GetAttributeValue("id");

    private string? ResolvedPlaceholder => Placeholder ?? GetAttributeValue("placeholder");

    private string? ResolvedStyle => Style ?? GetAttributeValue("style");

    /// <summary>
    /// "form-control" always comes first, then Class, then any class attribute. Blank parts are
    /// dropped: Class="mb-3" with class=" " gives "form-control mb-3".
    /// </summary>
    private string CssClass => BuildCssClass("form-control", Class, GetAttributeValue("class"));

    // Все атрибуты, кроме явных параметров — они уходят в обёрнутый InputText.
    private IReadOnlyDictionary<string, object>? InputAttributes =>
        FilterAttributes("id", "name", "placeholder", "style", "class", "type");

    /// <summary>
    /// Attribute names are matched case-insensitively. With no match, FirstOrDefault yields a
    /// default pair whose Value is null, so the result is null rather than an exception.
    /// </summary>
    private string? GetAttributeValue(string name)
    {
        if (AdditionalAttributes == null) return null;
        return AdditionalAttributes.FirstOrDefault(x => string.Equals(x.Key, name, StringComparison.OrdinalIgnoreCase)).Value?.ToString();
    }

    private IReadOnlyDictionary<string, object>? FilterAttributes(params string[] names)
    {
        // Returns null rather than an empty dictionary when no extra attributes were passed.
        if (AdditionalAttributes == null) return null;
        return AdditionalAttributes
            .Where(x => !names.Any(name => string.Equals(x.Key, name, StringComparison.OrdinalIgnoreCase)))
            .ToDictionary(x => x.Key, x => x.Value);
    }

    private static string BuildCssClass(params string?[] classes) =>
        string.Join(" ", classes.Where(x => !string.IsNullOrWhiteSpace(x)));

    // Разметка: обёрнутый InputText с вычисленными атрибутами и привязкой значения.
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed literals so the render-tree diff can match frames between
        // renders. Keep them constant and unique when editing.
        builder.OpenComponent<InputText>(0);
        builder.AddComponentParameter(1, "id", ResolvedId);
        builder.AddComponentParameter(2, "name", ResolvedName);
        builder.AddComponentParameter(3, "class", CssClass);
        builder.AddComponentParameter(4, "style", ResolvedStyle);
        builder.AddComponentParameter(5, "placeholder", ResolvedPlaceholder);
        // These are passed as bools. A false value leaves the attribute off the rendered input
        // instead of writing "false".
        builder.AddComponentParameter(6, "disabled", Disabled);
        builder.AddComponentParameter(7, "readonly", ReadOnly);
        builder.AddComponentParameter(8, "type", Type);
        builder.AddComponentParameter(9, nameof(InputText.Value), Value);
        builder.AddComponentParameter(10, nameof(InputText.ValueChanged), EventCallback.Factory.Create(this, ValueChanged));
        builder.AddComponentParameter(11, nameof(InputText.ValueExpression), ValueExpression ?? (() => Value!));
        // The extra attributes are added last. Because of the filtering, they never repeat id,
        // name, placeholder, style, class or type.
        builder.AddMultipleAttributes(12, InputAttributes);
        builder.CloseComponent();
    }
}
