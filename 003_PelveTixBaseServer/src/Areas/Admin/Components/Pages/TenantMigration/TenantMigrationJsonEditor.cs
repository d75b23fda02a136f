/*
 * Renders a textarea for JSON text beside a column of line numbers, inside a shell whose CSS class
 * changes when IsInvalid is set. Value comes in as a parameter, and each edit goes through
 * ValueProxy, which raises ValueChanged with the new text instead of storing it. The displayed
 * value therefore depends on the parent passing the updated Value back. The line-number column is
 * rebuilt from Value on every render.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.TenantMigration;

public class TenantMigrationJsonEditor : ComponentBase
{
    [Parameter]
    public string Value { get; set; }

    [Parameter]
    public EventCallback<string> ValueChanged { get; set; }

    [Parameter]
    public bool IsReadOnly { get; set; }

    [Parameter]
    public bool IsInvalid { get; set; }

    [Parameter]
    public string AriaLabel { get; set; } = "JSON data";

    private string EditorShellClass => IsInvalid
            ? "tenant-migration-editor-shell tenant-migration-editor-shell-invalid"
            : "tenant-migration-editor-shell";

    /// <summary>
    /// The setter never writes Value. It only forwards the typed text to ValueChanged, so the
    /// parent owns the current text.
    /// </summary>
    private string ValueProxy
    {
        get => Value;

        set
        {
            ValueChanged.InvokeAsync(value);
        }
    }

    /// <summary>
    /// Counts lines by splitting on '\n', so "a\nb\n" gives the numbers 1 to 3, counting the empty
    /// last line. Null or empty text still shows a single 1.
    /// </summary>
    private IEnumerable<int> GetLineNumbers() =>
        Enumerable.Range(
                1,
                string.IsNullOrEmpty(Value) ? 1 : Value.Split('\n').Length);

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", EditorShellClass);
        __builder.AddAttribute(2, "b-i3gtzahcab");
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "tenant-migration-line-numbers");
        __builder.AddAttribute(5, "aria-hidden", "true");
        __builder.AddAttribute(6, "b-i3gtzahcab");
        foreach (var item in GetLineNumbers())
        {
            __builder.OpenElement(7, "div");
            __builder.AddAttribute(8, "b-i3gtzahcab");
            __builder.AddContent(9, item);
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.AddMarkupContent(10, "\r\n\r\n    ");
        __builder.OpenElement(11, "textarea");
        __builder.AddAttribute(12, "class", "form-control tenant-migration-textarea");
        __builder.AddAttribute(13, "readonly", IsReadOnly);
        __builder.AddAttribute(14, "rows", "25");
        __builder.AddAttribute(15, "aria-label", AriaLabel);
        __builder.AddAttribute(16, "value", BindConverter.FormatValue(ValueProxy, (CultureInfo)null));
        // Binds on oninput rather than onchange, so ValueChanged fires on each edit instead of
        // only when the textarea loses focus.
        __builder.AddAttribute(17, "oninput", EventCallback.Factory.CreateBinder(this, __value => ValueProxy = __value, ValueProxy, (CultureInfo)null));
        __builder.SetUpdatesAttributeName("value");
        __builder.AddAttribute(18, "b-i3gtzahcab");
        __builder.CloseElement();
        __builder.CloseElement();
    }
}
