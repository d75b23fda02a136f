/*
 * Sends tenant add, update and delete notifications to every injected subscribe client in turn.
 * Each client call has its own try/catch, so an exception is logged with the client's Name and the
 * tenant id, and the loop goes on to the next client. Nothing is rethrown to the caller. No state
 * is kept beyond the client sequence and the logger given at construction.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.AllowedTenants
{
    public class AllowedTenantSubscribeManager : IAllowedTenantSubscribeManager
    {
        /// <summary>
        /// Enumerated afresh on each notification; when it is empty, every method returns without
        /// doing anything.
        /// </summary>
        private IEnumerable<IAllowedTenantSubscribeClient> _subscribeClients;
        private ILogger<AllowedTenantSubscribeManager> _logger;
        public AllowedTenantSubscribeManager(IEnumerable<IAllowedTenantSubscribeClient> subscribeClients, ILogger<AllowedTenantSubscribeManager> logger)
        {
            _subscribeClients = subscribeClients;
            _logger = logger;
        }
        /// <summary>
        /// Passes isActive through unchanged, calling clients in the order the sequence yields
        /// them.
        /// </summary>
        public void Added(string tenantId, bool isActive)
        {
            foreach (IAllowedTenantSubscribeClient client in _subscribeClients)
            {
                try
                {
                    client.TenantAdded(tenantId, isActive);
                }
                catch (Exception e)
                {
                    _logger.LogError(e, "Failed to inform allowed tenant subscribe client: " + client.Name + " of new added tenant: " + tenantId);
                }
            }
        }
        public void Updated(string tenantId, bool isActive)
        {
            foreach (IAllowedTenantSubscribeClient client in _subscribeClients)
            {
                try
                {
                    client.TenantUpdated(tenantId, isActive);
                }
                catch (Exception e)
                {
                    _logger.LogError(e, "Failed to inform allowed tenant subscribe client: " + client.Name + " of updated tenant: " + tenantId);
                }
            }
        }
        /// <summary>
        /// Unlike Added and Updated, passes only the tenant id, with no active flag.
        /// </summary>
        public void Deleted(string tenantId)
        {
            foreach (IAllowedTenantSubscribeClient client in _subscribeClients)
            {
                try
                {
                    client.TenantDeleted(tenantId);
                }
                catch (Exception e)
                {
                    _logger.LogError(e, "Failed to inform allowed tenant subscribe client: " + client.Name + " of a deleted tenant: " + tenantId);
                }
            }
        }

    }
}
