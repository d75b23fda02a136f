/*
 * Outcome of admin circuit initialization: success, whether the user must choose a tenant, and the
 * failure reason.
 */
namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Initialization;

internal sealed class AdminCircuitInitializationResult
{
    public bool IsInitialized { get; init; }

    public bool RequiresTenantSelection { get; init; }

    public AdminCircuitInitializationFailureReason FailureReason { get; init; }
}
