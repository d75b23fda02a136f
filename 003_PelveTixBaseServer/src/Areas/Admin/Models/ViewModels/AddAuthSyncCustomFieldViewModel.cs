using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels
{
    /// <summary>
    /// Form model for adding a custom field that the auth sync pulls.
    /// </summary>
    public class AddAuthSyncCustomFieldViewModel
    {
        [Required(ErrorMessage = "Custom field id is required")]
        public string CustomFieldId { get; set; }

        [Required(ErrorMessage = "Description is required")]
        public string Description { get; set; }

        public List<string> ErrorList { get; set; } = new List<string>();
    }
}
