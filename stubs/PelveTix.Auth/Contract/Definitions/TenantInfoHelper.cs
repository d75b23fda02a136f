// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Contract.Definitions
{
    /// <summary>
    /// Writes and reads the JSON value of a user's "tidinfo" claim.
    /// </summary>
    public class TenantInfoHelper
    {
        private readonly IAuthContractJsonConverter _jsonConverter;

        public TenantInfoHelper(IAuthContractJsonConverter jsonConverter)
        {
            _jsonConverter = jsonConverter;
        }

        public string CreateTenantInfoClaimValueJsonFromObject(TenantInfo tenantInfo)
        {
            return _jsonConverter.SerializeObject(tenantInfo);
        }

        public TenantInfo GetTenantInfoFromClaimValueJson(string claimValueJson)
        {
            return _jsonConverter.DeserializeObject<TenantInfo>(claimValueJson);
        }
    }
}
