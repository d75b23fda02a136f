/*
 * Renders the danger panel for clearing all data of the active tenant: a fixed warning and one red
 * button. The component deletes nothing itself. The click goes straight to the parent's
 * Exterminate callback, and the parent also sets IsBusy, which drives the button's busy state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using PelveTix.Base.Server.Components.VP.Forms;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.TenantMigration;

public class TenantMigrationExterminatePanel : ComponentBase
{
    /// <summary>
    /// Added as a valueless attribute to each element and repeated in the markup literal, so both
    /// must change together.
    /// </summary>
    private const string ScopeId = "b-6f444p5vcj";

    [Parameter]
    public bool IsBusy { get; set; }

    [Parameter]
    public EventCallback<MouseEventArgs> Exterminate { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", "vp-admin-surface tenant-migration-danger-surface");
        builder.AddAttribute(2, ScopeId);
        builder.AddMarkupContent(3,
            "<div class=\"vp-admin-section-head tenant-migration-danger-head\" b-6f444p5vcj>" +
            "<div class=\"vp-admin-section-icon tenant-migration-danger-icon\" b-6f444p5vcj><i class=\"ti ti-ban\" b-6f444p5vcj></i></div>\r\n\r\n        " +
            "<div b-6f444p5vcj><div class=\"vp-admin-section-title\" b-6f444p5vcj>Exterminate tenant data</div>\r\n            " +
            "<div class=\"vp-admin-section-description\" b-6f444p5vcj>Remove all tenant data for the active tenant. This action cannot be undone.</div>" +
            "</div></div>\r\n\r\n    ");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "tenant-migration-danger-body");
        builder.AddAttribute(6, ScopeId);
        builder.AddMarkupContent(7, "<p b-6f444p5vcj>Only continue if you are sure the tenant should be fully cleared.</p>\r\n\r\n        ");

        builder.OpenComponent<VPButton>(8);
        builder.AddComponentParameter(9, "Icon", "ban");
        builder.AddComponentParameter(10, "Text", "Exterminate tenant data");
        builder.AddComponentParameter(11, "Class", "btn-danger");
        // No confirmation step and no Disabled parameter are set here, so any confirmation has to
        // live in the parent's Exterminate handler.
        builder.AddComponentParameter(12, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Exterminate));
        builder.AddComponentParameter(13, "IsBusy", IsBusy);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
    }
}
