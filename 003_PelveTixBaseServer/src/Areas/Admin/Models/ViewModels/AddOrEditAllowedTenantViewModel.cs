using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels
{
    /// <summary>
    /// Form model for adding or editing an allowed tenant. OldTenantId holds the stored id while
    /// an edit changes TenantId.
    /// </summary>
    public class AddOrEditAllowedTenantViewModel
    {
        [Required(ErrorMessage = "Tenant id is required")]
        public string TenantId { get; set; }

        [Required(ErrorMessage = "Description is required")]
        public string Description { get; set; }

        public bool IsActive { get; set; }

        public string OldTenantId { get; set; }

        public DemoTestStatusType DemoTestStatus { get; set; }

        public string DemoTestCronSchedulingExpression { get; set; }

        public bool DemoTestInjectAtStartup { get; set; }

        public List<string> Errors { get; set; } = new List<string>();
    }
}
