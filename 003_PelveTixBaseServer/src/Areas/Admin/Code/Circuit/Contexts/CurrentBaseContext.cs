/*
 * Holds the tenant and auth-cookie flags of one circuit behind read-only properties that only
 * internal methods change. IsInitialized follows the tenant alone: Set turns it on, while
 * SetLegacyAuthState leaves it untouched. ClearTenantState undoes only Set and keeps the auth
 * flags, while Clear resets both to their defaults.
 */
namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;

internal class CurrentBaseContext : ICurrentBaseContext
{
    public bool IsInitialized { get; private set; }

    public string TenantId { get; private set; } = string.Empty;

    public string TenantName { get; private set; } = string.Empty;

    public bool IsAutoLoginInUse { get; private set; }

    public bool IsAutoLoginPrevented { get; private set; }

    public bool CanReturnFromImpersonation { get; private set; }

    public long? RefreshTimeUtcMilliseconds { get; private set; }

    /// <summary>
    /// Throws before writing when the id is null, empty or whitespace, so a rejected call leaves
    /// earlier values in place; a null name is stored as empty.
    /// </summary>
    internal virtual void Set(string tenantId, string? tenantName)
    {
        if (string.IsNullOrWhiteSpace(tenantId))
            throw new ArgumentException("Tenant id must have a value.", nameof(tenantId));

        TenantId = tenantId;
        TenantName = tenantName ?? string.Empty;
        IsInitialized = true;
    }

    internal virtual void SetLegacyAuthState(
        bool isAutoLoginInUse,
        bool canReturnFromImpersonation,
        bool isAutoLoginPrevented,
        long? refreshTimeUtcMilliseconds = null)
    {
        IsAutoLoginInUse = isAutoLoginInUse;
        CanReturnFromImpersonation = canReturnFromImpersonation;
        IsAutoLoginPrevented = isAutoLoginPrevented;
        RefreshTimeUtcMilliseconds = refreshTimeUtcMilliseconds;
    }

    /// <summary>
    /// AdminCircuitInitializer calls this to roll back a failed Set without losing the auth flags
    /// it already wrote.
    /// </summary>
    internal virtual void ClearTenantState()
    {
        TenantId = string.Empty;
        TenantName = string.Empty;
        IsInitialized = false;
    }

    internal virtual void Clear()
    {
        ClearTenantState();
        IsAutoLoginInUse = false;
        CanReturnFromImpersonation = false;
        IsAutoLoginPrevented = false;
        RefreshTimeUtcMilliseconds = null;
    }
}
