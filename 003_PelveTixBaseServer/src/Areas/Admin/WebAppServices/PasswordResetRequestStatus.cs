namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

/// <summary>
/// Outcome of a password reset request. NotFound also covers an unavailable reset, so a caller
/// cannot tell whether a user exists.
/// </summary>
public enum PasswordResetRequestStatus
{
    NotFound = 0,
    Queued = 1,
    QueueFailed = 2,
}
