// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Contract.ConfigEntities.Users
{
    /// <summary>
    /// A user that configuration defines. UserDetails is never null.
    /// </summary>
    public class UserConfig
    {
        public string UserId { get; set; }
        public string Username { get; set; }
        public UserDetailsConfig UserDetails { get; set; } = new UserDetailsConfig();
    }

    public class UserDetailsConfig
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Description { get; set; }
    }
}
