/*
 * Hands out increasing numbers per tenant and counter id, stored as FriendlyIdCounter rows, and
 * formats them into friendly ids. Every NextAsync call takes one static semaphore, so within this
 * process the read, increment and save of counters never interleave. The sync path adds a static
 * lock, and NextWithFormatStringAsync can add a keyed lock per idToLock. A counter row is created
 * on first use, so the first number is 1.
 */
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using Microsoft.EntityFrameworkCore;
using PelveTix.Shared.Core.Code.Locks;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services
{
    // Special service to allow an atomic update of counters.
    // https://techcommunity.microsoft.com/t5/azure-paas-blog/potential-data-race-condition-issue-with-central-ef-core-transaction/ba-p/1611467
    public class FriendlyIdCounterService : IFriendlyIdCounterService
    {
        private IStorage _storage;

        public FriendlyIdCounterService(IStorage storage)
        {
            _storage = storage;
        }

        private static readonly object LockObject = new object();

        /// <summary>
        /// The semaphore is static, so one slot is shared by every instance of the service in the
        /// process.
        /// </summary>
        private static readonly SemaphoreSlim AsyncLock = new SemaphoreSlim(1, 1);
        private static readonly LockProvider<string> LockProvider = new LockProvider<string>();

        public long Next(string tenantId, string counterId, IDbTransactionHandler dbTransactionHandler = null)
        {
            lock (LockObject)
            {
                return NextAsync(tenantId, counterId, dbTransactionHandler).ConfigureAwait(false).GetAwaiter().GetResult();
            }
        }

        public async Task<long> NextAsync(string tenantId, string counterId, IDbTransactionHandler dbTransactionHandler = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The wait happens before the try, so Release runs only after the slot was actually
            // taken; a cancelled wait throws without releasing.
            await AsyncLock.WaitAsync(cancellationToken);
            try
            {
            var storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);

            FriendlyIdCounter counter = await storage.FriendlyIdCounters
                .FirstOrDefaultAsync(c => c.TenantId == tenantId && c.CounterId == counterId);


            if (counter == null)
            {
                counter = new FriendlyIdCounter(tenantId)
                {
                    CounterId = counterId,
                    Count = 0,
                };
                await storage.AddAsync(counter);
            }

            // A stored count of 41 becomes 42, which is both returned and kept on the tracked
            // entity.
            long count = ++counter.Count;

            // With a transaction handler the increment is not saved here; it is written only when
            // the caller saves or commits through that transaction.
            if (dbTransactionHandler == null)
            {
                await storage.SaveChangesAsync(cancellationToken);
            }

            return count;
            }
            finally
            {
                AsyncLock.Release();
            }
        }

        public string NextWithFormatString(string tenantId, string counterId, string formatString, IDbTransactionHandler dbTransactionHandler = null)
        {
            long count = Next(tenantId, counterId, dbTransactionHandler);
            return String.Format(formatString, count);
        }

        /// <summary>
        /// Calls that pass the same idToLock run one at a time.
        /// </summary>
        public async Task<string> NextWithFormatStringAsync(string tenantId, string counterId, string formatString, IDbTransactionHandler dbTransactionHandler = null, CancellationToken cancellationToken = default(CancellationToken), string? idToLock = null)
        {
            if (idToLock is null)
            {
                return String.Format(formatString, await NextAsync(tenantId, counterId, dbTransactionHandler, cancellationToken));
            }

            // Wait is outside the try, so Release is called only after Wait returns.
            LockProvider.Wait(idToLock);
            try
            {
                return String.Format(formatString, await NextAsync(tenantId, counterId, dbTransactionHandler, cancellationToken));
            }
            finally
            {
                LockProvider.Release(idToLock);
            }
        }
    }
}
