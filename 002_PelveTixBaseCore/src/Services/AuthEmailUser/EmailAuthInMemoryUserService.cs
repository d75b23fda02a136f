/*
 * Looks up and changes email-confirmation state for users held by IAuthInMemoryAppBaseData,
 * scanning every user's accounts on each call. Usernames match ignoring case, and the first
 * matching account wins. GetEmailUser builds the shared email view that IsUnconfirmed relies on.
 * The two setters change EmailConfirmed directly on the user object found, so any one of a user's
 * accounts confirms the whole user.
 */
using System;
using System.Linq;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Core.Models.Auth.InMemory;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.AuthEmailUser;

public class EmailAuthInMemoryUserService(IAuthInMemoryAppBaseData authInMemoryAppBaseData) : IAuthEmailUserService
{
    private readonly IAuthInMemoryAppBaseData _authInMemoryAppBaseData = authInMemoryAppBaseData;

    public AuthSharedEmailUser GetEmailUser(string username)
    {
        foreach (var user in _authInMemoryAppBaseData.UsersGetAll())
        {
            foreach (var account in user.Accounts)
            {
                if (string.Equals(account.UserName, username, StringComparison.OrdinalIgnoreCase))
                {
                    var email = account.UserClaims.FirstOrDefault(x => string.Equals(x.Type, "email", StringComparison.OrdinalIgnoreCase))?.Value;
                    if (string.IsNullOrWhiteSpace(email))
                        if (account.UserName?.Contains('@') == true)
                            email = account.UserName;
                    return new AuthSharedEmailUser { UserId = user.UserId, Email = email, TenantId = user.TenantId, EmailConfirmed = user.EmailConfirmed };
                }
            }
        }
        return null;
    }

    public bool IsUnconfirmed(string username)
    {
        var emailUser = GetEmailUser(username);
        // An unknown username gives false, because the null check fails first.
        return emailUser != null && !emailUser.EmailConfirmed;
    }

    public bool SetEmailConfirmedByUserId(string userId, bool emailConfirmed)
    {
        var user = _authInMemoryAppBaseData.UsersGetAll().FirstOrDefault(x => x.UserId == userId);
        if (user == null) return false;
        user.EmailConfirmed = emailConfirmed;
        return true;
    }

    public bool SetEmailConfirmedByUserName(string username, bool emailConfirmed)
    {
        foreach (var user in _authInMemoryAppBaseData.UsersGetAll())
        {
            foreach (var account in user.Accounts)
            {
                if (string.Equals(account.UserName, username, StringComparison.OrdinalIgnoreCase))
                {
                    user.EmailConfirmed = emailConfirmed;
                    return true;
                }
            }
        }
        return false;
    }
}
