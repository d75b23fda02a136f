/*
 * Wraps the framework numeric input for any TValue, passing it an id, name, merged class list,
 * style, placeholder and disabled flag worked out from the parameters and captured attributes. The
 * value is bound through Value, ValueChanged and ValueExpression, and every other captured
 * attribute is forwarded. This component keeps no state of its own. The inner input reports edits
 * straight to the caller's ValueChanged, and the shown number changes only when the caller passes
 * the new Value back in.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace PelveTix.Base.Server.Components.VP.Forms
{
    public class VPNumber<TValue> : ComponentBase
    {
        [Parameter] public TValue? Value { get; set; }
        [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
        [Parameter] public Expression<Func<TValue>>? ValueExpression { get; set; }
        [Parameter] public string? Id { get; set; }
        [Parameter] public string? Name { get; set; }
        [Parameter] public string? Placeholder { get; set; }
        [Parameter] public string? Class { get; set; }
        [Parameter] public string? Style { get; set; }
        [Parameter] public bool Disabled { get; set; }
        [Parameter(CaptureUnmatchedValues = true)] public IReadOnlyDictionary<string, object> AdditionalAttributes { get; set; }

        /// <summary>
        /// Id and name fall back on each other: with only Name "qty" set, both render as "qty";
        /// explicit parameters beat captured attributes of the same name.
        /// </summary>
        private string ResolvedId => Id ?? GetAttributeValue("id") ?? Name ?? GetAttributeValue("name");
        private string ResolvedName => Name ?? GetAttributeValue("name") ?? Id ?? GetAttributeValue("id");
        private string ResolvedPlaceholder => Placeholder ?? GetAttributeValue("placeholder");
        private string ResolvedStyle => Style ?? GetAttributeValue("style");
        private string CssClass => BuildCssClass("form-control", Class, GetAttributeValue("class"));
        /// <summary>
        /// The inner input needs a value expression; without one from the caller this lambda over
        /// this component's own Value is used, so validation is tied to that property and not to
        /// the caller's model member.
        /// </summary>
        private Expression<Func<TValue>> ResolvedValueExpression => ValueExpression ?? (() => Value);
        /// <summary>
        /// Removes the five names passed explicitly below so captured copies cannot override them.
        /// </summary>
        private IReadOnlyDictionary<string, object> InputAttributes => FilterAttributes("id", "name", "placeholder", "style", "class");

        private string GetAttributeValue(string name)
        {
            // Matches case-insensitively; on no match the empty pair's null Value makes the result
            // null.
            return AdditionalAttributes?.FirstOrDefault(x => string.Equals(x.Key, name, StringComparison.OrdinalIgnoreCase)).Value?.ToString();
        }

        private IReadOnlyDictionary<string, object> FilterAttributes(params string[] names)
        {
            if (AdditionalAttributes == null)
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


        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The id, name, class, style, placeholder and disabled entries match no parameter of
            // the inner input, so it gathers them as extra attributes for its input element.
            __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.InputNumber<TValue>>(0);
            __builder.AddComponentParameter(1, "id", ResolvedId);
            __builder.AddComponentParameter(2, "name", ResolvedName);
            __builder.AddComponentParameter(3, "class", CssClass);
            __builder.AddComponentParameter(4, "style", ResolvedStyle);
            __builder.AddComponentParameter(5, "placeholder", ResolvedPlaceholder);
            __builder.AddComponentParameter(6, "disabled", Disabled);
            __builder.AddComponentParameter(7, "Value", (global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TValue>(Value)));
            __builder.AddComponentParameter(8, "ValueChanged", (global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<TValue>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TValue>(this, ValueChanged))));
            __builder.AddComponentParameter(9, "ValueExpression", (global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<TValue>>>(ResolvedValueExpression)));
            __builder.AddMultipleAttributes(10, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<string, object>>>(InputAttributes));
            __builder.CloseComponent();
        }
    }
}
