/*
 * The base module's impersonation filter offers every active user except the one asking and
 * formats display text through the base class. It clears auth cookies after a successful
 * impersonation login. The module name, class name and sort order identify it and place it among
 * other filters.
 */
using System.Reflection;
using Microsoft.AspNetCore.Http;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Models;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Shared.Server.Services;

namespace PelveTix.Base.Server.Code.Impersonate;

public class ImpersonateFilter : ImpersonateBaseFilter, IImpersonateFilter, IConfigSortable
{
    public string GetModuleName()
    {
        return "Base";
    }

    public string GetName()
    {
        // Reads the declaring type through reflection, which gives "ImpersonateFilter".
        return MethodBase.GetCurrentMethod().DeclaringType.Name;
    }

    public double GetSortOrder()
    {
        return 1;
    }

    public List<AuthSharedUserBaseModel> Filter(ImpersonateFilterParams impersonateFilterParams)
    {
        // Drops the requesting user so they cannot pick themselves, and keeps the active list's
        // order.
        var impersonateUsers = impersonateFilterParams.ActiveUsers.Where(x => x.UserId != impersonateFilterParams.User.UserId()).ToList();
        return impersonateUsers;
    }

    public string GetImpersonateDisplayOutputString(AuthSharedUserBaseModel user, IEnumerable<AuthCustomFieldModel> availableUserCustomFields)
    {
        return base.GetImpersonateDisplayOutputString(user, availableUserCustomFields);
    }

    public void AfterSuccessLogin(string userId, HttpContext httpContext)
    {
        // Runs after the impersonated login succeeds and deletes the auth cookies on this HTTP
        // context.
        httpContext.DeleteAuthCookies();
    }
}
