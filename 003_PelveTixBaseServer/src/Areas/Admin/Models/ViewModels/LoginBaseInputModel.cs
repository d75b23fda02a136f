/*
 * Login form input, with username and password both required and shown under the given labels.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels;

public class LoginBaseInputModel
{
    [Required]
    [DisplayName("User name")]
    public string UserName { get; set; }

    [Required]
    [DisplayName("Password")]
    public string Password { get; set; }
    public bool RememberLogin { get; set; }
    /// <summary>
    /// Nullable, so a login with no return target still validates.
    /// </summary>
    public string? ReturnUrl { get; set; }
}
