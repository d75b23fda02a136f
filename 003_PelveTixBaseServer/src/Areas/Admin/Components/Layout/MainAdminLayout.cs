/*
 * Builds the full admin page shell. An AdminCircuitStateHost wraps everything, and inside it a
 * wrapper div holds the login refresh initializer, the top bar, the side navigation and a content
 * area. In the content area the routed page's Body comes first, followed by the footer and the
 * right sidebar. The dialog host sits after the wrapper div but still inside the circuit host.
 */
using Microsoft.AspNetCore.Components;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit;
using PelveTix.Base.Server.Areas.Admin.Components.Layout.Partials;
using PelveTix.Base.Server.Components.Layouts;
using PelveTix.Base.Server.Components.VP.Dialogs;

namespace PelveTix.Base.Server.Areas.Admin.Components.Layout;

public class MainAdminLayout : PelveTixInspiniaLayoutBase 
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Every builder call carries a fixed sequence number that the renderer uses to match the
        // old tree with the new one. When editing, keep each number unique and tied to its
        // position.
        __builder.OpenComponent<AdminCircuitStateHost>(0);
        __builder.AddAttribute(1, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.OpenElement(2, "div");
            __builder2.AddAttribute(3, "class", "wrapper");
            __builder2.OpenComponent<RefreshLoginInitializer>(4);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(5, "\r\n        ");
            __builder2.OpenComponent<Topbar>(6);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(7, "\r\n\r\n        ");
            __builder2.OpenComponent<Sidenav>(8);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(9, "\r\n\r\n\r\n        ");
            __builder2.OpenElement(10, "div");
            __builder2.AddAttribute(11, "class", "content-page");
            __builder2.AddContent(12, Body);
            __builder2.AddMarkupContent(13, "\r\n\r\n            ");
            __builder2.OpenComponent<Footer>(14);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(15, "\r\n\r\n            ");
            __builder2.OpenComponent<RightSideBar>(16);
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(17, "\r\n    ");
            __builder2.OpenComponent<VPDialogHost>(18);
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    }
}
