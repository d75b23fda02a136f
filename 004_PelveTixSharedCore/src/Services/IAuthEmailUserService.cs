using PelveTix.Shared.Core.Models.Auth;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Email address and its confirmation of the users of the active local auth mode.
    /// </summary>
    public interface IAuthEmailUserService
    {
        /// <summary>
        /// Null for an unknown username.
        /// </summary>
        AuthSharedEmailUser GetEmailUser(string username);
        bool SetEmailConfirmedByUserName(string username, bool emailConfirmed);
        bool SetEmailConfirmedByUserId(string userId, bool emailConfirmed);
        bool IsUnconfirmed(string username);
    }
}
