namespace PelveTix.Shared.Core.Models.TenantSeed;

/// <summary>
/// Outcome of injecting or skipping a tenant's seed data. AlreadyInjected tells that the tenant
/// had its seed data before this call.
/// </summary>
public class TenantSeedInjectionResult
{
    public bool Success { get; set; }
    public bool AlreadyInjected { get; set; }
    public TenantSeedDefinitionModel? Definition { get; set; }
    public List<string> Errors { get; set; } = new List<string>();

    public static TenantSeedInjectionResult Failed(params string[] errors)
    {
        return new TenantSeedInjectionResult { Success = false, Errors = errors.ToList() };
    }
}
