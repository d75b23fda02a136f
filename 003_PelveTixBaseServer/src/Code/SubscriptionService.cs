/*
 * Manages which entities a user subscribes to within a tenant and queues notification emails to an
 * entity's subscribers. Lookups read the storage's UserSubscriptions and AuthUsers sets directly
 * and skip soft-deleted rows, those with DeletedUtc set, while adding and removing pass to
 * UserSubscriptionService. Sending to a list of entities repeats the single-entity send for each
 * id with the same transaction handler, then saves only when no handler was given.
 */
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Base.Core.Services;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Models.EmailQueue;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Server.Code;

public class SubscriptionService : ISubscriptionService
{
    readonly UserSubscriptionService _userSubscriptionService;
    readonly IEmailQueueService _emailQueueService;
    readonly IStorage _storage;
    readonly EmailSettings _emailSettings;

    public SubscriptionService(UserSubscriptionService userSubscriptionService, 
                                IEmailQueueService emailQueueService,
                                IStorage storage,
                                EmailSettings emailSettings)
    {
        _userSubscriptionService = userSubscriptionService;
        _emailQueueService = emailQueueService;
        _storage = storage;
        _emailSettings = emailSettings;
    }

    /// <summary>
    /// Returns the entity ids of the user's active subscriptions in the tenant, or an empty list
    /// when there are none.
    /// </summary>
    public List<string> GetUserSubscriptionIds(string userId, string tenantId)
    {
        var query = _storage.UserSubscriptions.Where(x => x.UserId == userId 
                                                            && x.TenantId == tenantId 
                                                            && x.DeletedUtc == null).Select(x => x.EntityId);

        return query.ToList();
    }

    public void Add(string entityId, string userId, string tenantId, IDbTransactionHandler dbTransactionHandler = null)
    {
        _userSubscriptionService.Add(entityId, userId, tenantId, dbTransactionHandler);
    }

    public void Remove(string entityId, string userId, string tenantId, IDbTransactionHandler dbTransactionHandler = null)
    {
        _userSubscriptionService.Remove(entityId, userId, tenantId, dbTransactionHandler);
    }

    public void Send(string subject, string message, string entityId, string tenantId, IDbTransactionHandler dbTransactionHandler = null)
    {
        // The subscriber ids are loaded into a list first, so the next query filters users by
        // membership in it.
        var userIds = _storage.UserSubscriptions.Where(x => x.EntityId == entityId && x.TenantId == tenantId 
                                                             && x.DeletedUtc == null).Select(x => x.UserId).ToList();

        // Subscribers whose user record is soft-deleted receive nothing.
        var query = _storage.AuthUsers.Where(x => userIds.Contains(x.UserId) && x.DeletedUtc == null);

        var emails = query.Select(x => new 
        {
            x.UserId,
            x.Email,
            x.OtherEmail,
            x.MainPhone,
            x.WorkPhone
        }).ToList();

        // One queue entry per active subscriber, and none when the entity has no subscribers.
        foreach (var email in emails)
        {
            var emailQueueModel = new EmailQueueModel(tenantId)
            {
                To = email.Email,
                From = _emailSettings.NoReplyFromAddress,
                FromName = _emailSettings.NoReplyFromName,
                EmailQueueId = Guid.NewGuid().ToString(),
                Message = message,
                Subject = subject
            };

            _emailQueueService.Add(emailQueueModel, dbTransactionHandler);
        }
    }

    public void Send(string subject, string message, List<string> entityIds, string tenantId, IDbTransactionHandler dbTransactionHandler = null)
    {
        // The storage is resolved with the caller's handler so the save below uses the same
        // storage that handler implies.
        var storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);

        // A user subscribed to two of the given entities gets two queued emails.
        foreach (var entityId in entityIds)
        {
            Send(subject, message, entityId, tenantId, dbTransactionHandler);
        }

        // With a handler, saving is left to whoever owns that transaction.
        if (dbTransactionHandler == null)
        {
            storage.SaveChanges();
        }
    }
}
