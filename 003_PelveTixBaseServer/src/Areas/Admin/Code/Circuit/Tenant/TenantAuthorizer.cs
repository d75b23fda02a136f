/*
 * Chooses the tenant for an authenticated Admin user from a sequence of candidates. A candidate is
 * accepted only if its id is among the user's "tid" claim values, IAllowedTenantService reports it
 * active, and its tenant info has a non-blank description, which becomes the tenant name.
 * Candidates are checked in the given order and the first acceptable one wins; otherwise the
 * result asks for explicit tenant selection with a reason taken from the rejected candidates.
 */
using System.Security.Claims;
using PelveTix.Shared.Core.Models.AllowedTenant;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Tenant
{
    internal sealed class TenantAuthorizer
    {
        private readonly IAllowedTenantService _allowedTenantService;

        public TenantAuthorizer(IAllowedTenantService allowedTenantService)
        {
            _allowedTenantService = allowedTenantService;
        }

        public TenantResolutionResult ResolveAuthorizedTenant(ClaimsPrincipal? user, IEnumerable<TenantCandidate> candidates)
        {
            if (user?.Identity?.IsAuthenticated != true)
            {
                return RequiresSelection(TenantResolutionFailureReason.UserNotAuthenticated);
            }

            // Claim values are compared ordinally and blank values are ignored; an authenticated
            // user without a non-blank "tid" claim cannot be resolved.
            HashSet<string> tenantClaimValues = user.Claims
                .Where(claim => claim.Type == "tid")
                .Select(claim => claim.Value)
                .Where(tenantId => !string.IsNullOrWhiteSpace(tenantId))
                .ToHashSet(StringComparer.Ordinal);

            if (tenantClaimValues.Count == 0)
            {
                return RequiresSelection(TenantResolutionFailureReason.NoTenantClaims);
            }

            // Stays ExplicitTenantSelectionRequired when there are no usable candidates. Each
            // rejection overwrites it, so the reason returned is the last one: a cookie tenant not
            // in claims followed by an inactive last-selected tenant gives
            // LastSelectedTenantInactive.
            TenantResolutionFailureReason bestFailureReason =
                TenantResolutionFailureReason.ExplicitTenantSelectionRequired;

            foreach (TenantCandidate candidate in candidates ?? Enumerable.Empty<TenantCandidate>())
            {
                if (candidate is null || string.IsNullOrWhiteSpace(candidate.TenantId))
                {
                    continue;
                }

                if (!tenantClaimValues.Contains(candidate.TenantId))
                {
                    bestFailureReason = FailureFor(candidate.Source, inactive: false);
                    continue;
                }

                if (!_allowedTenantService.IsActive(candidate.TenantId))
                {
                    bestFailureReason = FailureFor(candidate.Source, inactive: true);
                    continue;
                }

                AllowedTenantInfoModel? tenantInfo = _allowedTenantService.GetById(candidate.TenantId);
                // Missing tenant info or a blank description is reported the same way as an
                // inactive tenant.
                if (tenantInfo is null || string.IsNullOrWhiteSpace(tenantInfo.Description))
                {
                    bestFailureReason = FailureFor(candidate.Source, inactive: true);
                    continue;
                }

                return new TenantResolutionResult
                {
                    IsResolved = true,
                    TenantId = candidate.TenantId,
                    TenantName = tenantInfo.Description,
                    Source = candidate.Source,
                    FailureReason = TenantResolutionFailureReason.None,
                };
            }

            return RequiresSelection(bestFailureReason);
        }

        /// <summary>
        /// LastSelectedTenant candidates get their own pair of reasons; every other source maps to
        /// the generic Candidate reasons.
        /// </summary>
        private static TenantResolutionFailureReason FailureFor(
            TenantResolutionSource source,
            bool inactive)
        {
            if (source == TenantResolutionSource.LastSelectedTenant)
            {
                return inactive
                    ? TenantResolutionFailureReason.LastSelectedTenantInactive
                    : TenantResolutionFailureReason.LastSelectedTenantNotInClaims;
            }

            return inactive
                ? TenantResolutionFailureReason.CandidateInactive
                : TenantResolutionFailureReason.CandidateNotInClaims;
        }

        private static TenantResolutionResult RequiresSelection(
            TenantResolutionFailureReason failureReason)
        {
            // Failure results carry an empty id and name and Source None, so callers get non-null
            // strings.
            return new TenantResolutionResult
            {
                IsResolved = false,
                RequiresTenantSelection = true,
                TenantId = string.Empty,
                TenantName = string.Empty,
                Source = TenantResolutionSource.None,
                FailureReason = failureReason,
            };
        }
    }
}
