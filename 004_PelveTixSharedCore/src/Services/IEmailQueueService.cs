using System.Collections.Generic;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.EmailQueue;
using PelveTix.Shared.Core.Types;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Queue of outgoing emails. Pass a handler to take part in its transaction.
    /// </summary>
    public interface IEmailQueueService
    {
        /// <summary>
        /// The response carries the id of the queued email.
        /// </summary>
        ServerResponse Add(EmailQueueModel model, IDbTransactionHandler? dbTransactionHandler = null);
        ServerResponse Edit(EmailQueueModel model, IDbTransactionHandler? dbTransactionHandler = null);
        /// <summary>
        /// A skip or take of zero or less is not applied.
        /// </summary>
        ServerResponse<List<EmailQueueListModel>> GetAll(int skip, int take, SortType sort, string tenantId, int maxAttempts = 5);
        bool Delete(string id);
        void ResetQueuedEmail(string queuedEmailId);
        void ResetAllQueuedEmailErrors(int maxAttempts = 5);
    }
}
