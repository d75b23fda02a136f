using System.Security.Claims;

namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Tenant
{
    /// <summary>
    /// Represents a tenant candidate considered during Admin tenant resolution.
    /// </summary>
    public sealed class TenantCandidate
    {
        /// <summary>
        /// Gets the submitted tenant identifier candidate.
        /// </summary>
        public string TenantId { get; init; }

        /// <summary>
        /// Gets the source from which the tenant candidate originated.
        /// </summary>
        public TenantResolutionSource Source { get; init; }
    }

    /// <summary>
    /// Contains the request data used by tenant resolution services.
    /// </summary>
    public sealed class TenantCandidateRequest
    {
        /// <summary>
        /// Gets the authenticated claims principal selecting the tenant candidate.
        /// </summary>
        public ClaimsPrincipal? User { get; init; }

        /// <summary>
        /// Gets the tenant candidate stored in tenant resolution cookies.
        /// </summary>
        public string? CookieSnapshotTenantId { get; init; }
    }

    /// <summary>
    /// Represents the authorization result for an Admin request tenant.
    /// </summary>
    internal sealed class TenantResolutionResult
    {
        /// <summary>
        /// Indicates whether an authorized tenant was resolved.
        /// </summary>
        public bool IsResolved { get; init; }

        /// <summary>
        /// Indicates whether the user must explicitly select a tenant.
        /// </summary>
        public bool RequiresTenantSelection { get; init; }

        /// <summary>
        /// Gets the resolved tenant identifier.
        /// </summary>
        public string TenantId { get; init; }

        /// <summary>
        /// Gets the resolved tenant name.
        /// </summary>
        public string TenantName { get; init; }

        /// <summary>
        /// Gets the source selected by the authorizer.
        /// </summary>
        public TenantResolutionSource Source { get; init; }

        /// <summary>
        /// Gets the failure reason when resolution could not authorize a tenant.
        /// </summary>
        public TenantResolutionFailureReason FailureReason { get; init; }
    }
}
