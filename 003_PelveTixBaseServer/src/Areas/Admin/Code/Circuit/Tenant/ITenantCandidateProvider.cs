namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Tenant
{
    /// <summary>
    /// Supplies the tenant candidates of a circuit, in priority order.
    /// </summary>
    public interface ITenantCandidateProvider
    {
        Task<IReadOnlyList<TenantCandidate>> GetTenantCandidatesAsync(
            TenantCandidateRequest request,
            CancellationToken cancellationToken = default);
    }
}
