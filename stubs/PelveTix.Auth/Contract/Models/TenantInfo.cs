// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// The tenant a "tidinfo" claim names. Id is required, Name optional.
    /// </summary>
    public class TenantInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
