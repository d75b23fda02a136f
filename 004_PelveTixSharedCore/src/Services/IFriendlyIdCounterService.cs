using System.Threading;
using System.Threading.Tasks;
using PelveTix.Shared.Core.Data;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Counters per tenant and counter id, from which friendly ids are made.
    /// </summary>
    public interface IFriendlyIdCounterService
    {
        /// <summary>
        /// Moves the counter on by one and returns the new count formatted with formatString
        /// (String.Format, the count as {0}). Callers passing the same idToLock exclude one another.
        /// </summary>
        Task<string> NextWithFormatStringAsync(string tenantId, string counterId, string formatString, IDbTransactionHandler? dbTransactionHandler = null, CancellationToken cancellationToken = default, string? idToLock = null);
    }
}
