// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Contract.Types
{
    /// <summary>
    /// The kind of a user account: a person's regular account or a client (machine) account.
    /// </summary>
    public enum AccountType
    {
        Regular = 0,
        Client = 1,
    }
}
