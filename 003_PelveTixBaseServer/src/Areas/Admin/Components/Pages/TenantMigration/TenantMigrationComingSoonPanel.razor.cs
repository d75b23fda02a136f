/*
 * Renders a static placeholder panel: a section holding an icon element whose class comes from the
 * Icon parameter, followed by a title and a description from Title and Text. It keeps no state and
 * has no event handlers, so each render only reflects the current parameter values.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.TenantMigration;

public class TenantMigrationComingSoonPanel : ComponentBase
{
    [Parameter] public string Icon { get; set; } = "tool";
    [Parameter] public string Title { get; set; } = string.Empty;
    [Parameter] public string Text { get; set; } = string.Empty;

    /// <summary>
    /// Prefixes the icon name with the icon font classes; with the default "tool" this yields "ti
    /// ti-tool", and an empty Icon still yields "ti ti-".
    /// </summary>
    private string IconCssClass => $"ti ti-{Icon}";

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
__builder.OpenElement(0, "section");
__builder.AddAttribute(1, "class", "vp-admin-surface tenant-migration-placeholder");
__builder.AddAttribute(2, "b-4h760r9e9a");
__builder.OpenElement(3, "div");
__builder.AddAttribute(4, "class", "vp-admin-section-icon");
__builder.AddAttribute(5, "b-4h760r9e9a");
__builder.OpenElement(6, "i");
__builder.AddAttribute(7, "class", 
IconCssClass
);
__builder.AddAttribute(8, "b-4h760r9e9a");
__builder.CloseElement();
__builder.CloseElement();
__builder.AddMarkupContent(9, "\r\n\r\n    ");
__builder.OpenElement(10, "div");
__builder.AddAttribute(11, "b-4h760r9e9a");
__builder.OpenElement(12, "div");
__builder.AddAttribute(13, "class", "vp-admin-section-title");
__builder.AddAttribute(14, "b-4h760r9e9a");
// Title and Text are added as content rather than markup, so their values are rendered as encoded
// text.
__builder.AddContent(15, 
Title
);
__builder.CloseElement();
__builder.AddMarkupContent(16, "\r\n        ");
__builder.OpenElement(17, "div");
__builder.AddAttribute(18, "class", "vp-admin-section-description");
__builder.AddAttribute(19, "b-4h760r9e9a");
__builder.AddContent(20, 
Text
);
__builder.CloseElement();
__builder.CloseElement();
__builder.CloseElement();
    }
}
