/*
 * Form model for a forgot-password request; its single field is required.
 */
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels;

public class ForgotPasswordViewModel
{
    [Required]
    public string UserNameOrEmail { get; set; }
}
