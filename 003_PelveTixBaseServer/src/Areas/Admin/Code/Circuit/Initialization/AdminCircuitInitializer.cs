/*
 * Initializes an admin circuit's tenant state once and shares a single run among concurrent
 * callers. EnsureInitializedAsync answers at once when the tenant context is already set or an
 * earlier rollback failed. Otherwise the first caller creates a completion source and starts
 * CompleteInitializationAsync without awaiting it, and every caller waits on that task under its
 * own cancellation token. InitializeAsync copies the auto-login, impersonation and refresh-time
 * cookies into CurrentBaseContext, requires an authenticated user, gets tenant candidates, lets
 * TenantAuthorizer choose one, then writes it. Exceptions become failure results rather than being
 * thrown to callers.
 */
using Microsoft.AspNetCore.Components.Authorization;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Snapshots;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Tenant;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Initialization;

internal sealed class AdminCircuitInitializer
{
    private readonly AuthenticationStateProvider _authenticationStateProvider;
    private readonly ITenantCandidateProvider _tenantCandidateProvider;
    private readonly TenantAuthorizer _tenantAuthorizer;
    private readonly CurrentBaseContext _currentTenantContext;
    private readonly string _activeTenantIdCookieName;
    private readonly string _autoLoginCookieName;
    private readonly string _impersonationCookieName;
    private readonly string _refreshTimeCookieName;
    /// <summary>
    /// Guards both mutable fields below against concurrent callers and the background run.
    /// </summary>
    private readonly object _syncRoot = new();

    /// <summary>
    /// Holds the shared run's task while one is in progress; CompleteInitializationAsync sets it
    /// back to null, so the next call can retry a failed run.
    /// </summary>
    private Task<AdminCircuitInitializationResult>? _inFlightInitialization;
    /// <summary>
    /// Set only when a rollback fails and never cleared, so every later call returns RollbackFailed
    /// without retrying.
    /// </summary>
    private bool _stateMayBeInconsistent;

    public AdminCircuitInitializer(
        AuthenticationStateProvider authenticationStateProvider,
        ITenantCandidateProvider tenantCandidateProvider,
        TenantAuthorizer tenantAuthorizer,
        CurrentBaseContext currentTenantContext,
        AppSettings appSettings)
    {
        _authenticationStateProvider = authenticationStateProvider;
        _tenantCandidateProvider = tenantCandidateProvider;
        _tenantAuthorizer = tenantAuthorizer;
        _currentTenantContext = currentTenantContext;
        _activeTenantIdCookieName = appSettings.CookiesSettings.Prefix + "ActiveTenantId";
        _autoLoginCookieName = appSettings.CookiesSettings.Prefix + "AutoLogin";
        _impersonationCookieName = appSettings.CookiesSettings.Prefix + "ImpersonateUserName";
        _refreshTimeCookieName = appSettings.CookiesSettings.Prefix + "RefreshTime";
    }

    public Task<AdminCircuitInitializationResult> EnsureInitializedAsync(
        CircuitCookieSnapshot? cookieSnapshot,
        CancellationToken cancellationToken = default)
    {
        Task<AdminCircuitInitializationResult> sharedOperation;
        TaskCompletionSource<AdminCircuitInitializationResult>? ownedCompletionSource = null;
        lock (_syncRoot)
        {
            // Checked before the initialized test so a failed rollback wins even if the tenant
            // flag still reads as set.
            if (_stateMayBeInconsistent)
                return Task.FromResult(Failed(AdminCircuitInitializationFailureReason.RollbackFailed));

            if (ContextsAreInitialized())
                return Task.FromResult(Initialized());

            // An already cancelled caller starts no new run but may still join one in flight,
            // where WaitAsync then reports Cancelled at once.
            if (cancellationToken.IsCancellationRequested && _inFlightInitialization is null)
                return Task.FromResult(Cancelled());

            if (_inFlightInitialization is null)
            {
                // Keeps awaiting callers' continuations from running inline on the thread that
                // calls TrySetResult.
                ownedCompletionSource = new TaskCompletionSource<AdminCircuitInitializationResult>(
                    TaskCreationOptions.RunContinuationsAsynchronously);
                _inFlightInitialization = ownedCompletionSource.Task;
            }

            sharedOperation = _inFlightInitialization;
        }

        // Runs outside the lock and is not awaited; only the first caller's snapshot is used, and
        // later callers' snapshots are ignored.
        if (ownedCompletionSource is not null)
            _ = CompleteInitializationAsync(ownedCompletionSource, cookieSnapshot);

        return WaitForSharedOperationAsync(sharedOperation, cancellationToken);
    }

    private async Task CompleteInitializationAsync(
        TaskCompletionSource<AdminCircuitInitializationResult> completionSource,
        CircuitCookieSnapshot? cookieSnapshot)
    {
        // InitializeAsync catches its own exceptions; this catch covers anything left over and
        // still completes the source, so waiters get a result.
        try
        {
            completionSource.TrySetResult(await InitializeAsync(cookieSnapshot));
        }
        catch (Exception)
        {
            completionSource.TrySetResult(Failed(AdminCircuitInitializationFailureReason.TenantResolutionFailed));
        }
        finally
        {
            // Clears the slot only if it still holds this run's task; because the result is set
            // first, a caller arriving in between joins the finished task.
            lock (_syncRoot)
            {
                if (ReferenceEquals(_inFlightInitialization, completionSource.Task))
                    _inFlightInitialization = null;
            }
        }
    }

    private async Task<AdminCircuitInitializationResult> InitializeAsync(CircuitCookieSnapshot? cookieSnapshot)
    {
        try
        {
            // A null snapshot is treated as empty, so every cookie lookup misses and the flags
            // take their false or null defaults.
            cookieSnapshot ??= new CircuitCookieSnapshot(
                new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.Ordinal));

            cookieSnapshot.TryGetValue(_autoLoginCookieName, out var autoLoginCookieValue);
            cookieSnapshot.TryGetValue(_impersonationCookieName, out var impersonationCookieValue);
            cookieSnapshot.TryGetValue(_refreshTimeCookieName, out var refreshTimeCookieValue);
            // Ordinal comparison: only the exact values "InUse" and "Prevent" count, and a missing
            // cookie matches neither.
            var isAutoLoginInUse = string.Equals(autoLoginCookieValue, "InUse", System.StringComparison.Ordinal);
            var canReturnFromImpersonation = !string.IsNullOrEmpty(impersonationCookieValue);
            var isAutoLoginPrevented = string.Equals(autoLoginCookieValue, "Prevent", System.StringComparison.Ordinal);
            // Written before the authentication check, so these flags are set even when the result
            // is a failure.
            _currentTenantContext.SetLegacyAuthState(
                isAutoLoginInUse,
                canReturnFromImpersonation,
                isAutoLoginPrevented,
                ParseRefreshTimeUtcMilliseconds(refreshTimeCookieValue));

            var authenticationState = await _authenticationStateProvider.GetAuthenticationStateAsync();
            var user = authenticationState.User;
            // A null user or identity counts as unauthenticated.
            if (user?.Identity?.IsAuthenticated != true)
                return Failed(AdminCircuitInitializationFailureReason.UserNotAuthenticated);

            cookieSnapshot.TryGetValue(_activeTenantIdCookieName, out var cookieSnapshotTenantId);
            // CancellationToken.None keeps the shared run independent of any one caller's token; a
            // caller's cancellation only ends its own wait.
            var candidates = await _tenantCandidateProvider.GetTenantCandidatesAsync(
                new TenantCandidateRequest
                {
                    User = user,
                    CookieSnapshotTenantId = cookieSnapshotTenantId
                },
                CancellationToken.None);
            var tenantResult = _tenantAuthorizer.ResolveAuthorizedTenant(user, candidates);

            // Selection is checked first and is the only failure that sets
            // RequiresTenantSelection.
            if (tenantResult.RequiresTenantSelection)
                return Failed(AdminCircuitInitializationFailureReason.TenantSelectionRequired, requiresTenantSelection: true);

            if (!tenantResult.IsResolved || string.IsNullOrWhiteSpace(tenantResult.TenantId))
                return Failed(AdminCircuitInitializationFailureReason.TenantResolutionFailed);

            // If writing the tenant throws, its tenant state is cleared: StateWriteFailed when
            // that works, RollbackFailed and a permanent latch when the clear throws too.
            try
            {
                _currentTenantContext.Set(tenantResult.TenantId, tenantResult.TenantName);
            }
            catch (Exception)
            {
                return ClearContextsAfterWriteFailure()
                    ? Failed(AdminCircuitInitializationFailureReason.StateWriteFailed)
                    : Failed(AdminCircuitInitializationFailureReason.RollbackFailed);
            }

            return Initialized();
        }
        catch (OperationCanceledException)
        {
            return Cancelled();
        }
        catch (Exception)
        {
            return Failed(AdminCircuitInitializationFailureReason.TenantResolutionFailed);
        }
    }

    /// <summary>
    /// Only the tenant context counts; the auth flags alone never mark the circuit initialized.
    /// </summary>
    private bool ContextsAreInitialized()
    {
        return _currentTenantContext.IsInitialized;
    }

    /// <summary>
    /// NumberStyles.None accepts digits only: "12345" gives 12345, while "-5", " 12", "1,000",
    /// null, empty or a value beyond long.MaxValue give null.
    /// </summary>
    private static long? ParseRefreshTimeUtcMilliseconds(string? value)
    {
        return long.TryParse(
            value,
            System.Globalization.NumberStyles.None,
            System.Globalization.CultureInfo.InvariantCulture,
            out var refreshTimeUtcMilliseconds) && refreshTimeUtcMilliseconds >= 0
                ? refreshTimeUtcMilliseconds
                : null;
    }

    /// <summary>
    /// Returns false and latches _stateMayBeInconsistent when ClearTenantState throws; the lock is
    /// taken only for that write.
    /// </summary>
    private bool ClearContextsAfterWriteFailure()
    {
        var rollbackSucceeded = true;
        try
        {
            _currentTenantContext.ClearTenantState();
        }
        catch (Exception)
        {
            rollbackSucceeded = false;
        }

        if (!rollbackSucceeded)
        {
            lock (_syncRoot)
                _stateMayBeInconsistent = true;
        }

        return rollbackSucceeded;
    }

    /// <summary>
    /// On cancellation WaitAsync abandons only this caller's wait; the shared run continues for the
    /// others.
    /// </summary>
    private static async Task<AdminCircuitInitializationResult> WaitForSharedOperationAsync(
        Task<AdminCircuitInitializationResult> sharedOperation,
        CancellationToken cancellationToken)
    {
        try
        {
            return await sharedOperation.WaitAsync(cancellationToken);
        }
        catch (OperationCanceledException)
        {
            return Cancelled();
        }
    }

    private static AdminCircuitInitializationResult Initialized()
    {
        return new AdminCircuitInitializationResult
        {
            IsInitialized = true,
            RequiresTenantSelection = false,
            FailureReason = AdminCircuitInitializationFailureReason.None
        };
    }

    private static AdminCircuitInitializationResult Cancelled()
    {
        return Failed(AdminCircuitInitializationFailureReason.Cancelled);
    }

    /// <summary>
    /// requiresTenantSelection is passed as true only for TenantSelectionRequired.
    /// </summary>
    private static AdminCircuitInitializationResult Failed(
        AdminCircuitInitializationFailureReason failureReason,
        bool requiresTenantSelection = false)
    {
        return new AdminCircuitInitializationResult
        {
            IsInitialized = false,
            RequiresTenantSelection = requiresTenantSelection,
            FailureReason = failureReason
        };
    }
}
