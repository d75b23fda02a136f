/*
 * Renders a two-level progress bar: an outer container carrying role and aria range attributes,
 * and an inner bar whose look depends on IsIndeterminate. Indeterminate mode, the default, shows a
 * full-width striped animated bar and ignores Value. Otherwise the bar width is Value as a
 * percentage, clamped to 0 to 100.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelveTix.Base.Server.Components.VP.Forms
{
    public class VPProgressBar : ComponentBase
    {
        [Parameter] public int? Value { get; set; }
        [Parameter] public bool IsIndeterminate { get; set; } = true;
        [Parameter] public string Class { get; set; }
        [Parameter] public string Style { get; set; }
        [Parameter] public string Height { get; set; }
        [Parameter(CaptureUnmatchedValues = true)] public IReadOnlyDictionary<string, object> AdditionalAttributes { get; set; }

        private string CssClass => BuildCssClass("progress", Class);
        private string IndicatorCssClass => BuildCssClass("progress-bar", IsIndeterminate ? "progress-bar-striped progress-bar-animated w-100" : null);
        /// <summary>
        /// Joins the height rule and Style with "; ", skipping blanks: Height "8px" and Style
        /// "margin: 0" give "height: 8px; margin: 0".
        /// </summary>
        private string ResolvedStyle => string.Join("; ", new[] { GetHeightStyle(), Style }.Where(x => !string.IsNullOrWhiteSpace(x)));
        /// <summary>
        /// A null Value counts as 0, and 150 becomes "width: 100%;"; in indeterminate mode no style
        /// is set on the bar.
        /// </summary>
        private string IndicatorStyle => IsIndeterminate ? null : $"width: {Math.Clamp(Value ?? 0, 0, 100)}%;";
        private IReadOnlyDictionary<string, object> ContainerAttributes => AdditionalAttributes;

        private string GetHeightStyle()
        {
            if (string.IsNullOrWhiteSpace(Height))
            {
                return null;
            }

            return $"height: {Height}";
        }

        private static string BuildCssClass(params string?[] classes)
        {
            return string.Join(" ", classes.Where(x => !string.IsNullOrWhiteSpace(x)));
        }


        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            // Captured attributes go first so the class, style, role and aria values written after
            // them win on any shared name; a captured class is thus replaced, not merged.
            __builder.AddMultipleAttributes(1, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<string, object>>>(ContainerAttributes));
            __builder.AddAttribute(2, "class", CssClass);
            __builder.AddAttribute(3, "style", ResolvedStyle);
            __builder.AddAttribute(4, "role", "progressbar");
            __builder.AddAttribute(5, "aria-valuemin", "0");
            __builder.AddAttribute(6, "aria-valuemax", "100");
            __builder.AddAttribute(7, "aria-busy", "true");
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", IndicatorCssClass);
            __builder.AddAttribute(10, "style", IndicatorStyle);
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
