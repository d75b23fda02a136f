using PelveTix.Shared.Core.Types;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Core.Data.Entities
{
    /// <summary>
    /// Tenant list keyed by TenantId, not derived from BaseEntity, so it carries no tenant scope of
    /// its own.
    /// </summary>
    public class AllowedTenant
    {
        [Key]
        public string TenantId { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }
        public DemoTestStatusType DemoTestStatus { get; set; }
        public string DemoTestCronSchedulingExpression { get; set; }
        /// <summary>
        /// Nullable, so "not set" is kept apart from an explicit false.
        /// </summary>
        public bool? DemoTestInjectAtStartup { get; set; }
        /// <summary>
        /// Seed onboarding: whether the tenant is offered a seed template on first sign-in, and
        /// whether it skipped the offer or had one injected (and which).
        /// </summary>
        public bool SeedOnboardingEnabled { get; set; }
        public bool SeedOnboardingSkipped { get; set; }
        public bool SeedDataInjected { get; set; }
        public Guid? TenantSeedDefinitionId { get; set; }
    }
}
