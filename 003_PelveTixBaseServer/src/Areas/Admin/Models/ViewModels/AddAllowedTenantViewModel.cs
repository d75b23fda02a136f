/*
 * Form model for adding an allowed tenant: both fields are required by data-annotation validation,
 * and ErrorList starts as an empty list that carries extra messages back to the view.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels
{
    public class AddAllowedTenantViewModel
    {
        public AddAllowedTenantViewModel()
        {
            ErrorList = new List<string>();
        }


        [Required(ErrorMessage ="Tenant id is required")]
        public string TenantId { get; set; }

        [Required(ErrorMessage = "Description is required")]
        public string Description { get; set; }

        public List<string> ErrorList { get; set; }
    }
}
