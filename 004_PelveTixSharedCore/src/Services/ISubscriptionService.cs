using System.Collections.Generic;
using PelveTix.Shared.Core.Data;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Users' subscriptions to entities, and the emails sent to an entity's subscribers.
    /// </summary>
    public interface ISubscriptionService
    {
        List<string> GetUserSubscriptionIds(string userId, string tenantId);
        /// <summary>
        /// A passed handler puts the change in the caller's transaction.
        /// </summary>
        void Add(string entityId, string userId, string tenantId, IDbTransactionHandler dbTransactionHandler = null);
        void Remove(string entityId, string userId, string tenantId, IDbTransactionHandler dbTransactionHandler = null);
        void Send(string subject, string message, string entityId, string tenantId, IDbTransactionHandler dbTransactionHandler = null);
        /// <summary>
        /// Same as the single-entity Send, for several entities in one call.
        /// </summary>
        void Send(string subject, string message, List<string> entityIds, string tenantId, IDbTransactionHandler dbTransactionHandler = null);
    }
}
