/*
 * Decides whether a menu item is shown to the user given at construction, with checks run in a
 * fixed order. Items open to everyone pass. Unauthenticated users see only items marked for
 * unauthenticated users, and authenticated users never see those. After that, a custom check
 * decides if one is present; otherwise the item's authorization policy decides, and no policy
 * means allowed.
 */
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using PelveTix.Shared.Server.Services.Menu;
using System;

namespace PelveTix.Base.Server.Areas.Admin.Code.Services.Menu
{
    public class MenuPermissionChecker : IMenuPermissionChecker
    {
        private readonly IAuthorizationService _authorizationService;
        private readonly ClaimsPrincipal _user;
        private readonly HttpContext _httpContext;
        private readonly IServiceProvider _serviceProvider;

        public MenuPermissionChecker(IAuthorizationService authorizationService, ClaimsPrincipal user, HttpContext httpContext = null, IServiceProvider serviceProvider = null)
        {
            _authorizationService = authorizationService;
            _user = user;
            _httpContext = httpContext;
            _serviceProvider = serviceProvider;
        }

        public async Task<bool> UserHasAccess(MenuItemBase item)
        {
            if (item.AvailableWithoutAuthentication)
            {
                return true;
            }

            if (!_user.Identity.IsAuthenticated)
            {
                if (item.AvailableToUnauthenticatedUsersOnly)
                {
                    return true;
                }

                return false;
            }

            if (item.AvailableToUnauthenticatedUsersOnly)
            {
                return false;
            }

            // A custom check takes precedence over PolicyName, and the HTTP context and service
            // provider are handed to it as given, which may be null.
            if (item.AppliedCustomAccessCheck != null)
            {
                return item.AppliedCustomAccessCheck(_user, _httpContext, _serviceProvider);
            }
            
            if (string.IsNullOrEmpty(item.PolicyName))
            {
                return true;
            }

            var result = await _authorizationService.AuthorizeAsync(_user, item.PolicyName);

            if (result.Succeeded)
            {
                return true;
            }

            return false;
        }
    }
}
