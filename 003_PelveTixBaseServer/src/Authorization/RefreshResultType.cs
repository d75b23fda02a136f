namespace PelveTix.Base.Server.Authorization;

/// <summary>
/// Outcome of a claims refresh; Error is kept apart from SignedOut.
/// </summary>
public enum RefreshResultType
{
    UserClaimsRefreshed,
    SignedOut,
    Error
}
