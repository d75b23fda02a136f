/*
 * Caches the list of active users for each tenant on top of the auth contract cache base. Each
 * entry is keyed by a fixed method name plus a single tenantId parameter, so Add_GetAllActiveUsers
 * and TryGet_GetAllActiveUsers address the same entry.
 */
using System.Collections.Generic;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Services;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Base.Server.Areas.Admin.Code.Services
{
    public class AuthCacheService : AuthContractCacheBaseAppService
    {
        private const string MethodName_GetAllActiveUsers = "GetAllActiveUsers";

        public AuthCacheService(IAuthContractLogger logger, AuthContractCacheSettings cacheSettings, IAuthContractDateTimeProvider dateTimeProvider)
            : base(logger, cacheSettings, dateTimeProvider)
        {
        }

        public void Add_GetAllActiveUsers(string tenantId, List<AuthSharedUserBaseModel> users)
        {
            var args = GetAllActiveUsersParams(tenantId);
            base.Add(MethodName_GetAllActiveUsers, args, users);
        }
        public List<AuthSharedUserBaseModel> TryGet_GetAllActiveUsers(string tenantId)
        {
            var args = GetAllActiveUsersParams(tenantId);
            var ret = base.TryGet<List<AuthSharedUserBaseModel>>(MethodName_GetAllActiveUsers, args);
            return ret;
        }
        /// <summary>
        /// Add and TryGet both build their key arguments here, so an entry written for tenant "t1"
        /// is found only by a lookup for "t1". Renaming the "tenantId" parameter changes the key
        /// for both calls at once.
        /// </summary>
        private IEnumerable<System.Tuple<string, string>> GetAllActiveUsersParams(string tenantId)
        {
            var args = new List<System.Tuple<string, string>>()
            {
                new System.Tuple<string, string>("tenantId", tenantId)
            };
            return args;
        }
    }
}
