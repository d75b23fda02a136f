/*
 * Builds a reduced admin shell for tenant seed pages. It keeps the circuit host, the login refresh
 * initializer, the top bar, a content area with the page Body and footer, and the dialog host.
 * There is no side navigation or right sidebar. The extra "tenant-seed-layout" class on the
 * wrapper lets styles target this variant.
 */
using Microsoft.AspNetCore.Components;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit;
using PelveTix.Base.Server.Areas.Admin.Components.Layout.Partials;
using PelveTix.Base.Server.Components.Layouts;
using PelveTix.Base.Server.Components.VP.Dialogs;

namespace PelveTix.Base.Server.Areas.Admin.Components.Layout;

public class TenantSeedLayout : PelveTixInspiniaLayoutBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<AdminCircuitStateHost>(0);
        __builder.AddAttribute(1, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.OpenElement(2, "div");
            __builder2.AddAttribute(3, "class", "wrapper tenant-seed-layout");
            __builder2.AddAttribute(4, "b-l6dwjlwz8o");
            __builder2.OpenComponent<RefreshLoginInitializer>(5);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(6, "\r\n        ");
            __builder2.OpenComponent<Topbar>(7);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(8, "\r\n\r\n        ");
            __builder2.OpenElement(9, "div");
            __builder2.AddAttribute(10, "class", "content-page");
            __builder2.AddAttribute(11, "b-l6dwjlwz8o");
            __builder2.AddContent(12, Body);
            __builder2.AddMarkupContent(13, "\r\n\r\n            ");
            __builder2.OpenComponent<Footer>(14);
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(15, "\r\n\r\n    ");
            // The dialog host is a sibling of the wrapper div rather than inside it, yet it is
            // still part of the circuit host's child content.
            __builder2.OpenComponent<VPDialogHost>(16);
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    }
}
