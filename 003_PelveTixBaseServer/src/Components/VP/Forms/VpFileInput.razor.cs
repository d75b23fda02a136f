/*
 * Wraps the framework file input, passing it a resolved id, name, merged class list, style and
 * accept filter plus the Disabled and Multiple flags. There is no value binding; picked files
 * reach the caller only through OnChange, which is handed to the inner input. Captured attributes
 * other than the ones set explicitly are forwarded.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System.Collections.Generic;
using System.Linq;

namespace PelveTix.Base.Server.Components.VP.Forms
{
    public class VPFileInput : ComponentBase
    {
        [Parameter] public string? Id { get; set; }
        [Parameter] public string? Name { get; set; }
        [Parameter] public string? Accept { get; set; }
        [Parameter] public string? Class { get; set; }
        [Parameter] public string? Style { get; set; }
        [Parameter] public bool Disabled { get; set; }
        [Parameter] public bool Multiple { get; set; }
        [Parameter] public EventCallback<InputFileChangeEventArgs> OnChange { get; set; }
        [Parameter(CaptureUnmatchedValues = true)] public IReadOnlyDictionary<string, object> AdditionalAttributes { get; set; }

        /// <summary>
        /// Id and name fall back on each other, so Name "upload" alone yields id and name "upload".
        /// </summary>
        private string ResolvedId => Id ?? GetAttributeValue("id") ?? Name ?? GetAttributeValue("name");
        private string ResolvedName => Name ?? GetAttributeValue("name") ?? Id ?? GetAttributeValue("id");
        /// <summary>
        /// Takes the Accept parameter first, then a captured accept attribute matched in any case.
        /// </summary>
        private string ResolvedAccept => Accept ?? GetAttributeValue("accept");
        private string ResolvedStyle => Style ?? GetAttributeValue("style");
        private string CssClass => BuildCssClass("form-control", Class, GetAttributeValue("class"));
        /// <summary>
        /// Also drops captured multiple and disabled, so those two come only from the bool
        /// parameters; a markup multiple attribute without Multiple set has no effect.
        /// </summary>
        private IReadOnlyDictionary<string, object> InputAttributes => FilterAttributes("id", "name", "accept", "style", "class", "multiple", "disabled");

        private string GetAttributeValue(string name)
        {
            // No match yields the empty pair, whose null Value gives a null result.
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
            // Example: Class null and a captured class "w-50" give "form-control w-50".
            return string.Join(" ", classes.Where(x => !string.IsNullOrWhiteSpace(x)));
        }


        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.InputFile>(0);
            __builder.AddComponentParameter(1, "id", ResolvedId);
            __builder.AddComponentParameter(2, "name", ResolvedName);
            __builder.AddComponentParameter(3, "class", CssClass);
            __builder.AddComponentParameter(4, "style", ResolvedStyle);
            __builder.AddComponentParameter(5, "accept", ResolvedAccept);
            __builder.AddComponentParameter(6, "disabled", Disabled);
            // A false flag is passed too; the inner input's element leaves out a boolean attribute
            // whose value is false.
            __builder.AddComponentParameter(7, "multiple", Multiple);
            // The caller's OnChange is passed through to the inner input, so its change arguments,
            // carrying the chosen files, go to the caller.
            __builder.AddComponentParameter(8, "OnChange", (global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Forms.InputFileChangeEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Forms.InputFileChangeEventArgs>(this, OnChange))));
            __builder.AddMultipleAttributes(9, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<string, object>>>(InputAttributes));
            __builder.CloseComponent();
        }
    }
}
