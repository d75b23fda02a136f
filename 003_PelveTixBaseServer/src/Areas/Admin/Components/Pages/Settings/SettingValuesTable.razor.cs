/*
 * Renders stored setting rows as a table of level, entity and JSON value, or a short message when
 * there are none. Editable adds a modified-time column and a per-row Edit button that sends the
 * row back to the page through the Edit callback, and Disabled greys those buttons out.
 * ShowMatches adds a badge to each row that says whether that row is also in the Matches list.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using PelveTix.Base.Core.Models.Settings;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.Settings;

/// <summary>
/// Compact table of raw setting values for the Values and Matches tabs.
/// </summary>
public class SettingValuesTable : ComponentBase
{
    /// <summary>
    /// Attribute added to the elements rendered here, so that styles scoped by this attribute apply
    /// to this component's markup.
    /// </summary>
    private const string Scope = "b-ezno1r2ri0";

    /// <summary>
    /// Gets the values displayed by the table.
    /// </summary>
    [Parameter] public List<SettingAdminValue> Values { get; set; } = [];
    /// <summary>
    /// Gets a value indicating whether rows expose edit actions.
    /// </summary>
    [Parameter] public bool Editable { get; set; }
    /// <summary>
    /// Gets a value indicating whether edit actions are disabled for backup state.
    /// </summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>
    /// Gets rows currently matching the Values context.
    /// </summary>
    [Parameter] public List<SettingAdminValue> Matches { get; set; } = [];
    /// <summary>
    /// Gets a value indicating whether match badges are meaningful for this source.
    /// </summary>
    [Parameter] public bool ShowMatches { get; set; }
    /// <summary>
    /// Gets the page-resolved text lookup.
    /// </summary>
    [Parameter] public Func<string, string> Text { get; set; }
    /// <summary>
    /// Gets the callback requesting an editor for a row.
    /// </summary>
    [Parameter] public EventCallback<SettingAdminValue> Edit { get; set; }

    /// <summary>
    /// Captures the row in a closure so each row's Edit button reports its own row, not the last
    /// one in the loop.
    /// </summary>
    private EventCallback EditCallback(SettingAdminValue row)
        => EventCallback.Factory.Create(this, () => EditRow(row));

    private Task EditRow(SettingAdminValue row) => Edit.InvokeAsync(row);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // An empty list renders only the message and returns early, so no table or headers are
        // produced.
        if (Values.Count == 0)
        {
            builder.OpenElement(0, "p");
            builder.AddAttribute(1, "class", "text-muted");
            builder.AddAttribute(2, Scope);
            builder.AddContent(3, Text("No values in this source."));
            builder.CloseElement();
            return;
        }

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "table-responsive");
        builder.AddAttribute(6, Scope);
        builder.OpenElement(7, "table");
        builder.AddAttribute(8, "class", "table table-sm align-middle");
        builder.AddAttribute(9, Scope);

        builder.OpenElement(10, "thead");
        builder.AddAttribute(11, Scope);
        builder.OpenElement(12, "tr");
        builder.AddAttribute(13, Scope);
        builder.OpenElement(14, "th");
        builder.AddAttribute(15, Scope);
        builder.AddContent(16, Text("Level"));
        builder.CloseElement();
        builder.OpenElement(18, "th");
        builder.AddAttribute(19, Scope);
        builder.AddContent(20, Text("Entity"));
        builder.CloseElement();
        builder.OpenElement(22, "th");
        builder.AddAttribute(23, Scope);
        builder.AddContent(24, Text("Value"));
        builder.CloseElement();
        // The header's extra cells use the same Editable check as the row cells at the end of the
        // loop, so editable tables have five columns and read-only ones three.
        if (Editable)
        {
            builder.OpenElement(25, "th");
            builder.AddAttribute(26, Scope);
            builder.AddContent(27, Text("Modified UTC"));
            builder.CloseElement();
            // The last header cell is empty because the action column has no title; it gets the
            // scope attribute in its markup.
            builder.AddMarkupContent(28, $"<th {Scope}></th>");
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(30, "tbody");
        builder.AddAttribute(31, Scope);
        foreach (var row in Values)
        {
            builder.OpenElement(32, "tr");
            builder.AddAttribute(33, Scope);

            builder.OpenElement(34, "td");
            builder.AddAttribute(35, Scope);
            // The stored level code is turned into a readable name before the text lookup
            // translates it.
            builder.AddContent(36, Text(SettingAdministrationPreview.LevelName(row.Level)));
            builder.CloseElement();

            builder.OpenElement(38, "td");
            builder.AddAttribute(39, Scope);
            builder.OpenElement(40, "span");
            builder.AddAttribute(41, Scope);
            // Rows without an entity, such as default-level values, show a dash.
            builder.AddContent(42, row.EntityId ?? "—");
            builder.CloseElement();
            // The second entity id is shown on its own line only when it has text.
            if (!string.IsNullOrEmpty(row.EntityId2))
            {
                builder.OpenElement(43, "div");
                builder.AddAttribute(44, Scope);
                builder.AddContent(45, row.EntityId2);
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(47, "td");
            builder.AddAttribute(48, Scope);
            // The JSON is collapsed behind a summary so long values don't stretch the table.
            builder.OpenElement(49, "details");
            builder.AddAttribute(50, Scope);
            builder.OpenElement(51, "summary");
            builder.AddAttribute(52, Scope);
            builder.AddContent(53, Text("Show value"));
            builder.CloseElement();
            builder.OpenElement(55, "pre");
            builder.AddAttribute(56, Scope);
            builder.AddContent(57, row.Json);
            builder.CloseElement();
            builder.CloseElement();
            if (ShowMatches)
            {
                builder.OpenElement(58, "span");
                builder.AddAttribute(59, "class", "badge text-bg-light");
                builder.AddAttribute(60, Scope);
                // Uses List.Contains, which compares rows through the type's Equals; a row counts
                // as matching only if the same value is found in Matches.
                builder.AddContent(61, Matches.Contains(row) ? Text("Matches context") : Text("Does not match"));
                builder.CloseElement();
            }
            builder.CloseElement();

            if (Editable)
            {
                builder.OpenElement(62, "td");
                builder.AddAttribute(63, Scope);
                // Custom format with a 24-hour clock and no offset, shown under the Modified UTC
                // header.
                builder.AddContent(64, row.ModifiedUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                builder.CloseElement();
                builder.OpenElement(66, "td");
                builder.AddAttribute(67, Scope);
                builder.OpenElement(68, "button");
                builder.AddAttribute(69, "class", "btn btn-sm btn-light");
                // The button stays rendered when Disabled is true, so the column layout does not
                // change.
                builder.AddAttribute(70, "disabled", Disabled);
                builder.AddAttribute(71, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, EditCallback(row)));
                builder.AddAttribute(72, Scope);
                builder.AddContent(73, Text("Edit"));
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
        }
        // Closes the tbody, then the table and its responsive wrapper.
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }
}
