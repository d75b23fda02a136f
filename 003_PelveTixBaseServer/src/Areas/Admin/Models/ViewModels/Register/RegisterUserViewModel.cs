/*
 * Carries register form input, a return URL and a list of error messages; the constructor creates
 * the error list and user info so neither is null at start.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Register;

public class RegisterUserViewModel
{
  public RegisterUserViewModel()
  {
    Errors = new List<string>();
    UserInfo = new RegisterUserInfoViewModel();
  }
  public List<string> Errors { get; set; }

  /// <summary>
  /// The return url.
  /// </summary>
  public string? ReturnUrl { get; set; }
  public RegisterUserInfoViewModel UserInfo { get; set; }

  public string Username { get; set; }

  public string Password { get; set; }

  public string ConfirmPassword { get; set; }

  public bool IsActive { get; set; }
}
