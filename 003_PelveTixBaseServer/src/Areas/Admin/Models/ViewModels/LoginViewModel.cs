/*
 * Login form model: user name and password are required under data-annotation validation and carry
 * display names for labels, while ReturnUrl is optional.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels
{
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    public class LoginViewModel
    { 
        [Required]
        [DisplayName("User name")]
        public string UserName { get; set; }


        [Required]
        [DisplayName("Password")]
        public string Password { get; set; }

        public string ReturnUrl { get; set; }        
    }
}
