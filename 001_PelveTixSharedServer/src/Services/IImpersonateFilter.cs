/*
 * Contract for an IConfigSortable impersonation hook. It filters the users offered for the given
 * params, builds a user's display string from the available custom fields, and acts after a
 * successful login using the user id and HttpContext.
 */
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Models;

namespace PelveTix.Shared.Server.Services
{
    public interface IImpersonateFilter : IConfigSortable
    {
        List<AuthSharedUserBaseModel> Filter(ImpersonateFilterParams impersonateFilterParams);

        string GetImpersonateDisplayOutputString(AuthSharedUserBaseModel user, IEnumerable<AuthCustomFieldModel> availableUserCustomFields);

        void AfterSuccessLogin(string userId, HttpContext httpContext);
    }
}
