using Microsoft.AspNetCore.Components;

namespace PelveTix.Base.Server.Components.Layouts
{
    /// <summary>
    /// Base of the admin layouts (MainAdminLayout, TenantSeedLayout): a layout that renders the
    /// Inspinia frame around the routed page's Body.
    /// </summary>
    public abstract class PelveTixInspiniaLayoutBase : LayoutComponentBase
    {
    }
}
