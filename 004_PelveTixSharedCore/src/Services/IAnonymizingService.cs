/*
 * Anonymizes items past the given number of days, asynchronously and with optional cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
namespace PelveTix.Shared.Core.Services
{
    public interface IAnonymizingService
    {
        Task AnonymizeItemsAsync(int itemShouldBeAnonymousAfterTheseDays, CancellationToken cancellationToken = default);
    }
}
