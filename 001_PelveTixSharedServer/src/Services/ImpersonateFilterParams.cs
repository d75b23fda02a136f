/*
 * Bundles the user, HTTP context, active users and available custom fields that an impersonation
 * filter step receives.
 */
using System.Collections.Generic;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using PelveTix.Auth.Contract.Models;

namespace PelveTix.Shared.Server.Services
{
    public class ImpersonateFilterParams
    {
        /// <summary>
        /// Both lists start empty rather than null, so a filter can enumerate or add to them
        /// without a null check.
        /// </summary>
        public ImpersonateFilterParams()
        {
            ActiveUsers = new List<AuthSharedUserBaseModel>();
            AvailableUserCustomFields = new List<AuthCustomFieldModel>();
        }
        public ClaimsPrincipal User { get; set; }
        public HttpContext Context { get; set; }
        public List<AuthSharedUserBaseModel> ActiveUsers { get; set; }
        public IEnumerable<AuthCustomFieldModel> AvailableUserCustomFields { get; set; }
    }
}
