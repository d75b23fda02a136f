/*
 * Why admin circuit initialization did not complete; None accompanies success.
 */
namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Initialization;

internal enum AdminCircuitInitializationFailureReason
{
    None,
    TenantSelectionRequired,
    UserNotAuthenticated,
    TenantResolutionFailed,
    StateWriteFailed,
    RollbackFailed,
    Cancelled
}
