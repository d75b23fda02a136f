/*
 * Wraps the framework textarea input for string values, resolving id, name, class, style and
 * placeholder from parameters or captured attributes and binding Value, ValueChanged and
 * ValueExpression. Rows and ReadOnly are not passed as named entries; they are put into the
 * forwarded attribute dictionary, which is built fresh on each render. Edits go straight to the
 * caller's ValueChanged, since this component stores nothing itself.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace PelveTix.Base.Server.Components.VP.Forms
{
    public class VPTextArea : ComponentBase
    {
        [Parameter] public string? Value { get; set; }
        [Parameter] public EventCallback<string> ValueChanged { get; set; }
        [Parameter] public Expression<Func<string>>? ValueExpression { get; set; }
        [Parameter] public string? Id { get; set; }
        [Parameter] public string? Name { get; set; }
        [Parameter] public string? Placeholder { get; set; }
        [Parameter] public string? Class { get; set; }
        [Parameter] public string? Style { get; set; }
        [Parameter] public int? Rows { get; set; }
        [Parameter] public bool Disabled { get; set; }
        [Parameter] public bool ReadOnly { get; set; }
        [Parameter(CaptureUnmatchedValues = true)] public IReadOnlyDictionary<string, object> AdditionalAttributes { get; set; }

        /// <summary>
        /// With only Id "notes" set, both id and name render as "notes".
        /// </summary>
        private string ResolvedId => Id ?? GetAttributeValue("id") ?? Name ?? GetAttributeValue("name");
        private string ResolvedName => Name ?? GetAttributeValue("name") ?? Id ?? GetAttributeValue("id");
        private string ResolvedPlaceholder => Placeholder ?? GetAttributeValue("placeholder");
        private string ResolvedStyle => Style ?? GetAttributeValue("style");
        private string CssClass => BuildCssClass("form-control", Class, GetAttributeValue("class"));
        /// <summary>
        /// The inner input needs a value expression; the fallback lambda over this component's
        /// Value ties validation to that property rather than to the caller's model member.
        /// </summary>
        private Expression<Func<string>> ResolvedValueExpression => ValueExpression ?? (() => Value);
        private IReadOnlyDictionary<string, object> InputAttributes
        {
            get
            {
                // Captured rows and readonly are dropped here, so those attributes come only from
                // the Rows and ReadOnly parameters.
                var attributes = FilterAttributes("id", "name", "placeholder", "style", "class", "rows", "readonly");
                // Copies into a writable dictionary, starting empty when nothing was captured, so
                // the result is never null.
                var result = attributes == null
                    ? new Dictionary<string, object>()
                    : new Dictionary<string, object>(attributes);

                if (Rows.HasValue)
                {
                    // Example: Rows 4, ReadOnly true and a captured data-x give data-x, rows 4 and
                    // readonly "readonly"; with ReadOnly false no readonly entry exists at all.
                    result["rows"] = Rows.Value;
                }

                if (ReadOnly)
                {
                    result["readonly"] = "readonly";
                }

                return result;
            }
        }

        private string GetAttributeValue(string name)
        {
            // Case-insensitive lookup; no match gives null through the empty pair's null Value.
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

        /// <summary>
        /// Skips null or blank parts, so a missing Class adds no extra space.
        /// </summary>
        private static string BuildCssClass(params string?[] classes)
        {
            return string.Join(" ", classes.Where(x => !string.IsNullOrWhiteSpace(x)));
        }


        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Entries with no matching parameter on the inner input, such as id, class and each
            // forwarded attribute, are gathered into its extra attributes.
            __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.InputTextArea>(0);
            __builder.AddComponentParameter(1, "id", ResolvedId);
            __builder.AddComponentParameter(2, "name", ResolvedName);
            __builder.AddComponentParameter(3, "class", CssClass);
            __builder.AddComponentParameter(4, "style", ResolvedStyle);
            __builder.AddComponentParameter(5, "placeholder", ResolvedPlaceholder);
            __builder.AddComponentParameter(6, "disabled", Disabled);
            __builder.AddComponentParameter(7, "Value", (global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Value)));
            __builder.AddComponentParameter(8, "ValueChanged", (global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<string>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, ValueChanged))));
            __builder.AddComponentParameter(9, "ValueExpression", (global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<string>>>(ResolvedValueExpression)));
            __builder.AddMultipleAttributes(10, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<string, object>>>(InputAttributes));
            __builder.CloseComponent();
        }
    }
}
