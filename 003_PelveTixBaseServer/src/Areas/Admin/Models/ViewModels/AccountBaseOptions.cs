namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels;

/// <summary>
/// These are static fields, so a change made at runtime applies to every request and user, not to
/// one instance.
/// </summary>
public class AccountBaseOptions
{
    public static bool AllowLocalLogin = true;
    public static bool AllowRememberLogin = true;
    public static TimeSpan RememberMeLoginDuration = TimeSpan.FromDays(30);

    public static bool ShowLogoutPrompt = true;
    public static bool AutomaticRedirectAfterSignOut = false;

    // Specify the authentication scheme name for Windows Authentication
    public static readonly string WindowsAuthenticationSchemeName = "Windows";

    // Flag to indicate whether group information should be included in the user's claims
    public static bool IncludeWindowsGroups = false;

    public static string InvalidCredentialsErrorMessage = "Invalid username or password";
}
