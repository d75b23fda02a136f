/*
 * Renders one label element styled as a form label, with content from ChildContent or else Text
 * and, when Required is set, a trailing indicator span. The target id, the class list and the
 * remaining captured attributes are each worked out by properties that read the captured attribute
 * bag. Explicit parameters win over captured ones, and other markup attributes still reach the
 * element.
 */
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Linq;

namespace PelveTix.Base.Server.Components.VP.Forms
{
    public class VPLabel : ComponentBase
    {
        [Parameter] public string? Text { get; set; }
        [Parameter] public string? For { get; set; }
        [Parameter] public string? Component { get; set; }
        [Parameter] public bool Required { get; set; }
        [Parameter] public string RequiredIndicator { get; set; } = "*";
        [Parameter] public string RequiredIndicatorCssClass { get; set; } = "text-danger ms-1";
        [Parameter] public string? Class { get; set; }
        [Parameter] public RenderFragment? ChildContent { get; set; }
        [Parameter(CaptureUnmatchedValues = true)] public IReadOnlyDictionary<string, object> AdditionalAttributes { get; set; }

        /// <summary>
        /// Takes For first, then Component, then a captured for attribute matched in any case; with
        /// none of them the value is null.
        /// </summary>
        private string ResolvedFor => For ?? Component ?? GetAttributeValue("for");
        /// <summary>
        /// Example: Class "fw-bold" and a captured class "small" give "form-label fw-bold small".
        /// </summary>
        private string CssClass => BuildCssClass("form-label", Class, GetAttributeValue("class"));
        /// <summary>
        /// Drops for and class from the forwarded attributes, since both are already written above
        /// and a later duplicate on the same element would replace them.
        /// </summary>
        private IReadOnlyDictionary<string, object> LabelAttributes => FilterAttributes("for", "class");

        private string GetAttributeValue(string name)
        {
            // On no match FirstOrDefault yields an empty pair whose Value is null, so the result
            // is null rather than an exception.
            return AdditionalAttributes?.FirstOrDefault(x => string.Equals(x.Key, name, System.StringComparison.OrdinalIgnoreCase)).Value?.ToString();
        }

        private IReadOnlyDictionary<string, object> FilterAttributes(params string[] names)
        {
            if (AdditionalAttributes == null)
            {
                return null;
            }

            var attributes = AdditionalAttributes
                .Where(x => !names.Any(name => string.Equals(x.Key, name, System.StringComparison.OrdinalIgnoreCase)))
                .ToDictionary(x => x.Key, x => x.Value);

            return attributes;
        }

        private static string BuildCssClass(params string?[] classes)
        {
            return string.Join(" ", classes.Where(x => !string.IsNullOrWhiteSpace(x)));
        }


        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "label");
            __builder.AddAttribute(1, "for", ResolvedFor);
            __builder.AddAttribute(2, "class", CssClass);
            __builder.AddMultipleAttributes(3, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<string, object>>>(LabelAttributes));
            // ChildContent wins over Text when both are given.
            if (ChildContent != null)
            {
                __builder.AddContent(4, ChildContent);
            }
            else
            {
                __builder.AddContent(5, Text);
            }
            if (Required)
            {
                __builder.OpenElement(6, "span");
                __builder.AddAttribute(7, "class", RequiredIndicatorCssClass);
                // The indicator is hidden from assistive technology, so only the label text itself
                // is announced.
                __builder.AddAttribute(8, "aria-hidden", "true");
                __builder.AddContent(9, RequiredIndicator);
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
    }
}
