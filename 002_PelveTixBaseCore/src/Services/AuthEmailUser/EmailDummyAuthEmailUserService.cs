/*
 * No-op implementation: the lookup returns null and every setter or check returns false, so no
 * user is ever found, confirmed or reported unconfirmed.
 */
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.AuthEmailUser
{
    public class EmailDummyAuthEmailUserService : IAuthEmailUserService
    {
        public AuthSharedEmailUser GetEmailUser(string username) => null;
        public bool SetEmailConfirmedByUserName(string username, bool emailConfirmed) => false;
        public bool SetEmailConfirmedByUserId(string userId, bool emailConfirmed) => false;
        public bool IsUnconfirmed(string username) => false;
    }
}
