namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Tenant
{
    /// <summary>
    /// Why tenant resolution gave no authorized tenant.
    /// </summary>
    public enum TenantResolutionFailureReason
    {
        None = 0,
        UserNotAuthenticated = 1,
        NoTenantClaims = 2,
        ExplicitTenantSelectionRequired = 3,
        CandidateNotInClaims = 4,
        CandidateInactive = 5,
        LastSelectedTenantNotInClaims = 6,
        LastSelectedTenantInactive = 7,
    }
}
