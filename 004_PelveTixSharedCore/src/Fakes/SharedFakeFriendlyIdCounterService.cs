/*
 * Keeps per tenant and counter running numbers in a static in-memory list. Every public method
 * funnels into Fake_Add, which takes a lock from a shared LockProvider, replaces the matching
 * counter entry with one holding the new count, and returns that count. The formatted variants
 * pass the number through String.Format, and the sync Next blocks on NextAsync. State is static,
 * so every instance shares it until Fake_Clear empties it.
 */
using PelveTix.Shared.Core.Code.Locks;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Shared.Core.Fakes
{
    public class SharedFakeFriendlyIdCounterService: IFriendlyIdCounterService
    {
        /// <summary>
        /// Static, so all instances share the same locks around the counter list.
        /// </summary>
        private static LockProvider<string> LockProvider = new LockProvider<string>();
        /// <summary>
        /// Shared by every instance for the process lifetime; tests can reset it with Fake_Clear or
        /// seed a count through Fake_Add with newCount.
        /// </summary>
        public static List<SharedFakeFriendlyIdCounter> _fakeFriendlyIdCounters = new List<SharedFakeFriendlyIdCounter>();

        public long Next(string tenantId, string counterId, IDbTransactionHandler? dbTransactionHandler = null, string? idToLock = null)
        {
            // NextAsync completes at once via Task.FromResult, so blocking on it here waits on no
            // other work.
            return NextAsync(tenantId, counterId, dbTransactionHandler).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public Task<long> NextAsync(string tenantId, string counterId, IDbTransactionHandler? dbTransactionHandler = null, CancellationToken cancellationToken = default, string? idToLock = null)
        {
            return Task.FromResult(Fake_Add(tenantId, counterId));
        }

        public string NextWithFormatString(string tenantId, string counterId, string formatString, IDbTransactionHandler? dbTransactionHandler = null, string? idToLock = null)
        {
            // The count fills placeholder {0}; for example format "INV-{0:D5}" with count 7 gives
            // "INV-00007".
            return String.Format(formatString, Next(tenantId, counterId, dbTransactionHandler));
        }

        public async Task<string> NextWithFormatStringAsync(string tenantId, string counterId, string formatString, IDbTransactionHandler? dbTransactionHandler = null, CancellationToken cancellationToken = default, string? idToLock = null)
        {
            return String.Format(formatString, await NextAsync(tenantId, counterId, dbTransactionHandler, cancellationToken));
        }

        public void Fake_Clear(string? idToLock = null)
        {
            if (idToLock is null)
            {
                // With no caller key, a fresh Guid is used, so this call's key matches no other
                // caller's.
                idToLock = Guid.NewGuid().ToString();
            }
            try
            {
                LockProvider.Wait(idToLock);
                _fakeFriendlyIdCounters.Clear();
            }
            finally
            {
                LockProvider.Release(idToLock);
            }
        }

        /// <summary>
        /// Returns the new count: the stored count plus one, or newCount when given, which
        /// overwrites rather than adds. A missing counter starts from 0, so the first call gives 1;
        /// after seeding newCount 10 the next call gives 11. Each tenant and counter pair counts on
        /// its own.
        /// </summary>
        public long Fake_Add(string tenantId, string counterId, long? newCount = null, string? idToLock = null)
        {
            long returnValue = 0;
            if (idToLock is null)
            {
                idToLock = Guid.NewGuid().ToString();
            }
            try
            {
                LockProvider.Wait(idToLock);
                var counter = _fakeFriendlyIdCounters.FirstOrDefault(x => x.TenantId == tenantId && x.CounterId == counterId);
                if (counter != null)
                {
                    returnValue = counter.Count;
                    // The old entry is removed and a new one added below, so calls through this
                    // method keep at most one entry per pair.
                    _fakeFriendlyIdCounters.Remove(counter);
                }

                if (newCount.HasValue)
                {
                    returnValue = newCount.Value;
                }
                else
                {
                    returnValue = returnValue + 1;
                }

                counter = new SharedFakeFriendlyIdCounter
                {
                    TenantId = tenantId,
                    CounterId = counterId,
                    Count = returnValue,
                };
                _fakeFriendlyIdCounters.Add(counter);
            }
            finally
            {
                LockProvider.Release(idToLock);
            }
            return returnValue;
        }
    }

    /// <summary>
    /// One stored count for one tenant and counter id pair.
    /// </summary>
    public class SharedFakeFriendlyIdCounter
    {
        public string TenantId { get; set; }
        public string CounterId { get; set; }
        public long Count { get; set; }
    }
}
