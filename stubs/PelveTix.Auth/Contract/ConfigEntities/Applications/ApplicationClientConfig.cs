// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System.Collections.Generic;

namespace PelveTix.Auth.Contract.ConfigEntities.Applications
{
    /// <summary>
    /// A sign-in client of an application: its grant types, scopes and secret.
    /// </summary>
    public class ApplicationClientConfig
    {
        public string ClientId { get; set; }
        public string ClientName { get; set; }
        public List<string> AllowedGrantTypes { get; set; } = new List<string>();
        public List<string> AllowedScopes { get; set; } = new List<string>();
        public string ProtocolType { get; set; }
        public string Secret { get; set; }
        public bool RequireConsent { get; set; }
    }
}
