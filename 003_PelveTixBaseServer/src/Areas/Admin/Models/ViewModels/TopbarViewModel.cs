/*
 * Holds what the top bar needs: sign-in state, logo path, translation JSON, and the login, logout,
 * auto-login and impersonation URLs. It also holds a translation key that goes with the
 * logout-and-prevent-auto-login URL. Every string member defaults to empty rather than null.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels
{
    public sealed class TopbarViewModel
    {
        public bool IsAuthenticated { get; set; }
        public string MenuLogoPath { get; set; } = string.Empty;
        public string PartialTranslationAreaJson { get; set; } = string.Empty;
        public string LoginUrl { get; set; } = string.Empty;
        public string LogoutUrl { get; set; } = string.Empty;
        public string LogoutAndPreventAutoLoginUrl { get; set; } = string.Empty;
        public string LogoutAndPreventAutoLoginTranslationKey { get; set; } = string.Empty;
        public string ImpersonateLoginBackUrl { get; set; } = string.Empty;
        public string ClearAutoLoginUrl { get; set; } = string.Empty;
    }
}
