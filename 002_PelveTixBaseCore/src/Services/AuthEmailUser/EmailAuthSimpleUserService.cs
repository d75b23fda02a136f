/*
 * Reads and changes the email-confirmation state of local simple users in IStorage, ignoring
 * soft-deleted rows (DeletedUtc set). Usernames pass through SharedEmailHelper.NormalizeUsername
 * and are then compared exactly, so stored names must already be in that form to match. Both
 * setters persist their change with SaveChanges.
 */
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.AuthEmailUser
{
    public class EmailAuthSimpleUserService(IStorage storage) : IAuthEmailUserService
    {
        private readonly IStorage _storage = storage;

        public AuthSharedEmailUser GetEmailUser(string username)
        {
            var normalizedUsername = SharedEmailHelper.NormalizeUsername(username);
            var user = _storage.AuthLocalSimpleUsers.FirstOrDefault(x => x.UserName == normalizedUsername && x.DeletedUtc == null);
            if (user == null) return null;
            return new AuthSharedEmailUser
            {
                UserId = user.UserId,
                Email = user.Email,
                TenantId = user.TenantIds?.FirstOrDefault(x => !string.IsNullOrWhiteSpace(x)),
                EmailConfirmed = user.EmailConfirmed
            };
        }

        public bool SetEmailConfirmedByUserName(string username, bool emailConfirmed)
        {
            var normalizedUsername = SharedEmailHelper.NormalizeUsername(username);
            var user = _storage.AuthLocalSimpleUsers.FirstOrDefault(x => x.UserName == normalizedUsername && x.DeletedUtc == null);
            // A user without an email can't be confirmed by username, though
            // SetEmailConfirmedByUserId has no such check.
            if (user == null || string.IsNullOrWhiteSpace(user.Email)) return false;
            user.EmailConfirmed = emailConfirmed;
            _storage.SaveChanges();
            return true;
        }

        public bool SetEmailConfirmedByUserId(string userId, bool emailConfirmed)
        {
            var user = _storage.AuthLocalSimpleUsers.FirstOrDefault(x => x.UserId == userId && x.DeletedUtc == null);
            if (user == null) return false;
            user.EmailConfirmed = emailConfirmed;
            _storage.SaveChanges();
            return true;
        }

        public bool IsUnconfirmed(string username)
        {
            var normalizedUsername = SharedEmailHelper.NormalizeUsername(username);
            // Queries storage directly instead of reusing GetEmailUser; a missing user gives false
            // because Any finds nothing.
            return _storage.AuthLocalSimpleUsers.Any(x => x.UserName == normalizedUsername && x.DeletedUtc == null && x.EmailConfirmed == false);
        }
    }
}
