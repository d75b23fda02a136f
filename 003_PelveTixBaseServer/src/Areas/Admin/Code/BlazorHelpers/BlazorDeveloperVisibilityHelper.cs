/*
 * Reports whether a user holds the developer role defined in SharedAppConfigDefinition; a null
 * user counts as not a developer.
 */
using System.Security.Claims;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Code.BlazorHelpers;
    public class BlazorDeveloperVisibilityHelper
    {
        public static bool IsDeveloper(ClaimsPrincipal user)
        {
            return user != null
                && user.HasRole(SharedAppConfigDefinition.RoleDeveloper);
        }
    }
