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
    /// An auth server held in memory. It knows the tenants, users and applications it is given and
    /// the role entities sent to it, and answers the sync calls from them; it holds no groups.
    /// </summary>
    public class InMemoryClientAuthService : IClientAuthService
    {
        public List<InMemoryTenantModel> Tenants { get; } = new List<InMemoryTenantModel>();

        /// <summary>
        /// The users with all their tenants, roles, accounts and custom field values.
        /// </summary>
        public List<AuthUserSyncModel> Users { get; } = new List<AuthUserSyncModel>();

        /// <summary>
        /// The applications, one entry for each tenant that uses it.
        /// </summary>
        public List<AuthApplicationSyncModel> Applications { get; } = new List<AuthApplicationSyncModel>();

        /// <summary>
        /// The entities connected to each role id.
        /// </summary>
        public Dictionary<string, List<AuthRoleEntityAddUpdateModel>> RoleEntities { get; } = new Dictionary<string, List<AuthRoleEntityAddUpdateModel>>();

        /// <summary>
        /// The users of any of TenantIds (all when none are given) changed after ModifiedUtcDate, at
        /// most Take of them (all when Take is 0). Each comes with only those tenants and with the
        /// values of CustomFieldIds in them.
        /// </summary>
        public IEnumerable<AuthUserSyncModel> GetUsersSync(UsersSyncParams usersSyncParams)
        {
            var tenantIds = usersSyncParams?.TenantIds;
            var customFieldIds = usersSyncParams?.CustomFieldIds ?? new List<string>();
            var users = Users.Where(x => x.Tenants.Any(t => IsAsked(tenantIds, t.TenantId)) && x.ModifiedUtc > (usersSyncParams?.ModifiedUtcDate ?? DateTime.MinValue));
            if (usersSyncParams != null && usersSyncParams.Take > 0)
            {
                users = users.Take(usersSyncParams.Take);
            }

            return users.Select(x => new AuthUserSyncModel
            {
                UserId = x.UserId,
                DisplayName = x.DisplayName,
                ModifiedUtc = x.ModifiedUtc,
                DeletedUtc = x.DeletedUtc,
                Detail = x.Detail,
                Tenants = x.Tenants.Where(t => IsAsked(tenantIds, t.TenantId)).ToList(),
                Groups = new List<AuthGroupListSyncModel>(),
                Roles = x.Roles,
                CustomFieldValues = x.CustomFieldValues.Where(v => IsAsked(tenantIds, v.TenantId) && customFieldIds.Contains(v.CustomFieldId)).ToList(),
                Accounts = x.Accounts,
            }).ToList();
        }

        /// <summary>
        /// The tenants among TenantIds (all when none are given), at most Take of them (all when Take is 0).
        /// </summary>
        public IEnumerable<AuthTenantSyncModel> GetTenantSync(TenantsSyncParams tenantsSyncParams)
        {
            var tenants = Tenants.Where(x => IsAsked(tenantsSyncParams?.TenantIds, x.TenantId));
            if (tenantsSyncParams != null && tenantsSyncParams.Take > 0)
            {
                tenants = tenants.Take(tenantsSyncParams.Take);
            }

            return tenants.Select(x => new AuthTenantSyncModel { TenantId = x.TenantId, Name = x.TenantName }).ToList();
        }

        /// <summary>
        /// The applications' entries for the tenants among TenantIds (all when none are given).
        /// </summary>
        public IEnumerable<AuthApplicationSyncModel> GetApplicationsSync(ApplicationSyncParams applicationSyncParams)
        {
            return Applications.Where(x => IsAsked(applicationSyncParams?.TenantIds, x.TenantId)).ToList();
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

        /// <summary>
        /// True when no tenant ids are given or the tenant is among them.
        /// </summary>
        private static bool IsAsked(List<string> tenantIds, string tenantId)
        {
            return tenantIds == null || tenantIds.Count == 0 || tenantIds.Contains(tenantId);
        }
    }
}
