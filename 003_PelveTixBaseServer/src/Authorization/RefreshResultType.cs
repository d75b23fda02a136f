namespace PelveTix.Base.Server.Authorization;

/// <summary>
/// Outcome of a login refresh; Error is kept apart from SignedOut.
/// </summary>
public enum RefreshResultType
{
    LoginRefreshed,
    SignedOut,
    Error
}
