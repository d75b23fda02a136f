namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels
{
    /// <summary>
    /// One row of the allowed tenants list.
    /// </summary>
    public class AllowedTenantListItem
    {
        public string TenantId { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// The status as text, unlike the form's DemoTestStatusType.
        /// </summary>
        public string DemoTestStatusString { get; set; }
        public string DemoTestCronSchedulingExpression { get; set; }
        /// <summary>
        /// Nullable here, while the form model uses a plain bool.
        /// </summary>
        public bool? DemoTestInjectAtStartup { get; set; }
    }
}
