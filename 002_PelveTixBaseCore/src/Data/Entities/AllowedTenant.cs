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
    }
}
