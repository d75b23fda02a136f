namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Tenant
{
    /// <summary>
    /// Where a tenant candidate came from.
    /// </summary>
    public enum TenantResolutionSource
    {
        None = 0,
        RequestCookie = 1,
        LastSelectedTenant = 2,
    }
}
