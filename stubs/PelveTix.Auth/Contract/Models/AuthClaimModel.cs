// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// A claim as the auth contract carries it.
    /// </summary>
    public class AuthClaimModel
    {
        public AuthClaimModel()
        {
        }

        public AuthClaimModel(string type, string value)
        {
            Type = type;
            Value = value;
        }

        public string Type { get; set; }
        public string Value { get; set; }
        public string ValueType { get; set; }
        public string Issuer { get; set; }
    }
}
