/*
 * Read-only view of a circuit's tenant and auth-cookie state; implementers without their own
 * refresh time report null.
 */
namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;

public interface ICurrentBaseContext
{
    bool IsInitialized { get; }
    string TenantId { get; }
    string TenantName { get; }
    bool IsAutoLoginInUse { get; }
    bool IsAutoLoginPrevented { get; }
    bool CanReturnFromImpersonation { get; }
    long? RefreshTimeUtcMilliseconds => null;
}
