// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System.Collections.Generic;

namespace PelveTix.Auth.Contract.ConfigEntities.Applications
{
    /// <summary>
    /// A named authorization policy: one claim rule, a list of claim rules, or both.
    /// </summary>
    public class PolicyConfig
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public PolicyClaimConfig RequiredClaim { get; set; }
        public List<PolicyClaimConfig> RequiredClaims { get; set; }
    }

    /// <summary>
    /// A claim rule: any one of AllowedValues satisfies it, and every one of RequiredValues must be held.
    /// </summary>
    public class PolicyClaimConfig
    {
        public string ClaimType { get; set; }
        public List<string> AllowedValues { get; set; }
        public List<string> RequiredValues { get; set; }
    }
}
