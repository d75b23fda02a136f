// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Client.Code.ApiClients;
using PelveTix.Auth.Client.Code.ApiClients.InMemory.Models;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.SyncParams;

namespace PelveTix.Auth.Client.Code.InMemory
{
    /// <summary>
    /// An auth server held in memory. It knows the tenants it is given and the role entities sent
    /// to it; it has no users, groups or applications to sync.
    /// </summary>
    public class InMemoryClientAuthService : IClientAuthService
    {
        public List<InMemoryTenantModel> Tenants { get; } = new List<InMemoryTenantModel>();

        /// <summary>
        /// The entities connected to each role id.
        /// </summary>
        public Dictionary<string, List<AuthRoleEntityAddUpdateModel>> RoleEntities { get; } = new Dictionary<string, List<AuthRoleEntityAddUpdateModel>>();

        public IEnumerable<AuthUserSyncModel> GetUsersSync(UsersSyncParams usersSyncParams)
        {
            return new List<AuthUserSyncModel>();
        }

        /// <summary>
        /// The tenants among TenantIds (all when none are given), at most Take of them (all when Take is 0).
        /// </summary>
        public IEnumerable<AuthTenantSyncModel> GetTenantSync(TenantsSyncParams tenantsSyncParams)
        {
            var tenantIds = tenantsSyncParams?.TenantIds;
            var tenants = Tenants.Where(x => tenantIds == null || tenantIds.Count == 0 || tenantIds.Contains(x.TenantId));
            if (tenantsSyncParams != null && tenantsSyncParams.Take > 0)
            {
                tenants = tenants.Take(tenantsSyncParams.Take);
            }

            return tenants.Select(x => new AuthTenantSyncModel { TenantId = x.TenantId, Name = x.TenantName }).ToList();
        }

        public IEnumerable<AuthApplicationSyncModel> GetApplicationsSync(ApplicationSyncParams applicationSyncParams)
        {
            return new List<AuthApplicationSyncModel>();
        }

        public IEnumerable<AuthGroupSyncModel> GetGroupsSync(GroupsSyncParams groupsSyncParams)
        {
            return new List<AuthGroupSyncModel>();
        }

        /// <summary>
        /// Connects the entities to the role, replacing an entity with the same id and type.
        /// </summary>
        public bool HandleRoleEntities(List<AuthRoleEntityAddUpdateModel> roleEntities, string roleId)
        {
            if (string.IsNullOrEmpty(roleId) || roleEntities == null)
            {
                return false;
            }

            if (!RoleEntities.TryGetValue(roleId, out var entities))
            {
                entities = new List<AuthRoleEntityAddUpdateModel>();
                RoleEntities[roleId] = entities;
            }

            foreach (var roleEntity in roleEntities)
            {
                entities.RemoveAll(x => x.EntityId == roleEntity.EntityId && x.EntityType == roleEntity.EntityType);
                entities.Add(roleEntity);
            }

            return true;
        }
    }
}
