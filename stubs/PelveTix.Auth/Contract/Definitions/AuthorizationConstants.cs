// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Contract.Definitions
{
    /// <summary>
    /// Names the auth contract: callers find the contract's assembly (and so its version) through
    /// this type.
    /// </summary>
    public static class AuthorizationConstants
    {
    }
}
