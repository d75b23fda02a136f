/*
 * Produces the ordered tenant ids to try when resolving the Admin tenant: first the id from the
 * cookie snapshot, then the last tenant recorded for the signed-in user by
 * IUserTenantSelectionService. Blank ids and repeats are dropped, so when both sources give the
 * same id only the cookie entry remains. The work is synchronous and returned as a completed task.
 */
using System.Security.Claims;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Tenant
{
    internal sealed class DefaultTenantCandidateProvider : ITenantCandidateProvider
    {
        private readonly IUserTenantSelectionService _userTenantSelectionService;

        public DefaultTenantCandidateProvider(IUserTenantSelectionService userTenantSelectionService)
        {
            _userTenantSelectionService = userTenantSelectionService;
        }

        public Task<IReadOnlyList<TenantCandidate>> GetTenantCandidatesAsync(
            TenantCandidateRequest request,
            CancellationToken cancellationToken = default)
        {
            if (request is null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            // Cancellation is checked once, before any lookup.
            cancellationToken.ThrowIfCancellationRequested();

            List<TenantCandidate> candidates = new();
            AddCandidate(candidates, request.CookieSnapshotTenantId, TenantResolutionSource.RequestCookie);

            // The stored last selection is looked up only when the principal yields a non-blank
            // user id; otherwise the list holds at most the cookie candidate.
            string? internalUserId = request.User?.UserId();
            if (!string.IsNullOrWhiteSpace(internalUserId))
            {
                AddCandidate(
                    candidates,
                    _userTenantSelectionService.GetLastSelectedTenantId(internalUserId),
                    TenantResolutionSource.LastSelectedTenant);
            }

            return Task.FromResult<IReadOnlyList<TenantCandidate>>(candidates);
        }

        private static void AddCandidate(
            ICollection<TenantCandidate> candidates,
            string? tenantId,
            TenantResolutionSource source)
        {
            // The duplicate check is ordinal and keeps the first source added.
            if (string.IsNullOrWhiteSpace(tenantId)
                || candidates.Any(candidate => string.Equals(candidate.TenantId, tenantId, StringComparison.Ordinal)))
            {
                return;
            }

            candidates.Add(new TenantCandidate
            {
                TenantId = tenantId,
                Source = source,
            });
        }
    }
}
