/*
 * Subscribes a user to an entity within a tenant and removes such subscriptions. Add creates a row
 * only when no active one exists, so repeating it is harmless. Remove soft-deletes every active
 * match and throws if there is none. Both work on the storage picked for an optional transaction
 * handler and save at once only when no handler is passed; otherwise the write is left to the
 * caller's transaction.
 */
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Definitions;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Helpers.Validation;

namespace PelveTix.Base.Core.Services
{
    public class UserSubscriptionService
    {
        private readonly IStorage _storage;

        public UserSubscriptionService(IStorage storage)
        {
            _storage = storage;
        }

        public void Add(string entityId, string userId, string tenantId, IDbTransactionHandler dbTransactionHandler = null)
        {
            var foundErrors = ValidateAdd(entityId, userId, tenantId);

            if (foundErrors.Any())
            {
                throw new CustomValidationException("Add - Validation is invalid", foundErrors);
            }

            IStorage storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);

            var existingEntity = storage
                .UserSubscriptions
                .FirstOrDefault(x => x.EntityId == entityId && x.UserId == userId && x.TenantId == tenantId && x.DeletedUtc == null);

            if (existingEntity == null)
            {
                var entity = new UserSubscription(tenantId)
                {
                    UserSubscriptionId = Guid.NewGuid().ToString(),
                    EntityId = entityId,
                    UserId = userId,
                };
                storage.Add(entity);

                if (dbTransactionHandler == null)
                {
                    storage.SaveChanges();
                }
            }
        }

        public void Remove(string entityId, string userId, string tenantId, IDbTransactionHandler dbTransactionHandler = null)
        {
            IStorage storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);

            // Removal has no validation step; every active row matching all three values is
            // marked, which also covers duplicates.
            var existingEntities = storage
                .UserSubscriptions
                .Where(x => x.EntityId == entityId && x.UserId == userId && x.TenantId == tenantId && x.DeletedUtc == null)
                .ToList();

            if (existingEntities.Any())
            {
                foreach (var entity in existingEntities)
                {
                    entity.DeletedUtc = DateTime.UtcNow;
                    entity.ModifiedUtc = DateTime.UtcNow;
                }

                if (dbTransactionHandler == null)
                {
                    storage.SaveChanges();
                }
            }
            else
            {
                // Removing an already-removed subscription lands here, so a second Remove call
                // throws.
                throw new CustomValidationException("Could not find entity!", new List<string>() { ErrorKeys.CouldNotFindUserSubscription });
            }
        }

        private List<string> ValidateAdd(string entityId, string userId, string tenantId)
        {
            var foundErrors = new List<string>();

            if (string.IsNullOrEmpty(entityId))
            {
                foundErrors.Add(ErrorKeys.UserSubscriptionEntityIdRequired);
            }

            if (string.IsNullOrEmpty(userId))
            {
                // Each of the three checks adds UserSubscriptionEntityIdRequired, so an empty
                // userId and tenantId yield that key twice.
                foundErrors.Add(ErrorKeys.UserSubscriptionEntityIdRequired);
            }

            if (string.IsNullOrEmpty(tenantId))
            {
                foundErrors.Add(ErrorKeys.UserSubscriptionEntityIdRequired);
            }

            return foundErrors;
        }
    }
}
