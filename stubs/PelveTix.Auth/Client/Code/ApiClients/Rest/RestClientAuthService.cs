// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using PelveTix.Auth.Client.Code.ApiClients.AccessToken;
using PelveTix.Auth.Client.Code.ApiClients.Connections;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.SyncParams;

namespace PelveTix.Auth.Client.Code.ApiClients.Rest
{
    /// <summary>
    /// The auth server's API over HTTP at the connection's ApiUrl, authorized with the sync
    /// client's bearer token: POST api/sync/users, api/sync/tenants, api/sync/applications and
    /// api/sync/groups with the sync params as body, and PUT api/roles/{roleId}/entities.
    /// </summary>
    public class RestClientAuthService : IClientAuthService
    {
        private readonly AuthClientConnection _connection;
        private readonly AccessTokenService _accessTokenService;
        private readonly IAuthClientHelper _authClientHelper;
        private readonly AuthApiHelper _authApiHelper;

        public RestClientAuthService(AuthClientConnection connection, AccessTokenService accessTokenService, IAuthClientHelper authClientHelper, AuthApiHelper authApiHelper)
        {
            _connection = connection;
            _accessTokenService = accessTokenService;
            _authClientHelper = authClientHelper;
            _authApiHelper = authApiHelper;
        }

        public IEnumerable<AuthUserSyncModel> GetUsersSync(UsersSyncParams usersSyncParams)
        {
            return Send<List<AuthUserSyncModel>>(HttpMethod.Post, "api/sync/users", usersSyncParams);
        }

        public IEnumerable<AuthTenantSyncModel> GetTenantSync(TenantsSyncParams tenantsSyncParams)
        {
            return Send<List<AuthTenantSyncModel>>(HttpMethod.Post, "api/sync/tenants", tenantsSyncParams);
        }

        public IEnumerable<AuthApplicationSyncModel> GetApplicationsSync(ApplicationSyncParams applicationSyncParams)
        {
            return Send<List<AuthApplicationSyncModel>>(HttpMethod.Post, "api/sync/applications", applicationSyncParams);
        }

        public IEnumerable<AuthGroupSyncModel> GetGroupsSync(GroupsSyncParams groupsSyncParams)
        {
            return Send<List<AuthGroupSyncModel>>(HttpMethod.Post, "api/sync/groups", groupsSyncParams);
        }

        public bool HandleRoleEntities(List<AuthRoleEntityAddUpdateModel> roleEntities, string roleId)
        {
            return Send<bool>(HttpMethod.Put, "api/roles/" + System.Uri.EscapeDataString(roleId ?? string.Empty) + "/entities", roleEntities ?? new List<AuthRoleEntityAddUpdateModel>());
        }

        private T Send<T>(HttpMethod method, string relativePath, object body)
        {
            var token = _accessTokenService.GetAccessToken();
            var client = _authClientHelper.CreateRestClient();
            var url = _authApiHelper.CombineUrl(_connection.ApiUrl, relativePath);
            return _authApiHelper.Send<T>(client, method, url, body, string.IsNullOrEmpty(token.TokenType) ? "Bearer" : token.TokenType, token.AccessToken);
        }
    }
}
