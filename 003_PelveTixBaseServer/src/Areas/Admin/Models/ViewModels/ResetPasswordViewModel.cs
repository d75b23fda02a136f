/*
 * Form model for a password reset: the token, the new password and its confirmation are each
 * required.
 */
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels;

public class ResetPasswordViewModel
{
    [Required]
    public string Token { get; set; }
    [Required]
    public string NewPassword { get; set; }
    [Required]
    public string ConfirmPassword { get; set; }
}
