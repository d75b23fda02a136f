/*
 * Registration profile fields, all strings except the IsActive flag.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Register;

public class RegisterUserInfoViewModel
{
    public bool IsActive { get; set; }
    public string DisplayName { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string MainPhone { get; set; }
    public string WorkPhone { get; set; }
    public string Email { get; set; }
    public string OtherEmail { get; set; }
    public string Website { get; set; }
    public string Description { get; set; }
}
