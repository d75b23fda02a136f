/*
 * Base for menu tree nodes: stores display data and access rules, and declares Export, which turns
 * a node into a MenuItem. The fluent methods set one access rule each and return the same
 * instance, so they can be chained after AddLink or AddSubMenu. A permission checker reads the
 * public rule fields to decide which children a SubMenu exports.
 */
using System;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace PelveTix.Shared.Server.Services.Menu
{
    public abstract class MenuItemBase
    {
        /// <summary>
        /// Access predicate that is given the user, the current HTTP context and the service
        /// provider.
        /// </summary>
        public delegate bool CustomAccessCheck(ClaimsPrincipal user, HttpContext httpContext, IServiceProvider serviceProvider);

        /// <summary>
        /// Per-item predicate over the menu's evaluation context, for menus built outside a request.
        /// </summary>
        public delegate bool MenuAccessCheck(MenuEvaluationContext evaluationContext);
        
        protected string Label;
        protected string Icon;
        protected string Handle;
        protected string Html;
        /// <summary>
        /// SubMenu sets this field in its constructor and uses it to order its children; MenuLink
        /// keeps its own order in a private field instead.
        /// </summary>
        public double SortOrder;

        /// <summary>
        /// Name of the authorization policy attached to this item; null until Policy is called.
        /// </summary>
        public string PolicyName;
        public bool AvailableWithoutAuthentication;
        public bool AvailableToUnauthenticatedUsersOnly;
        public CustomAccessCheck AppliedCustomAccessCheck;
        public MenuAccessCheck AppliedMenuAccessCheck;

        /// <summary>
        /// Builds the exported MenuItem; currentPath and claimsPrincipal are passed through to the
        /// export plugin and to child exports.
        /// </summary>
        public abstract Task<MenuItem> Export(IMenuPermissionChecker permissionChecker, IMenuExportPlugin menuExportPlugin, string currentPath, ClaimsPrincipal claimsPrincipal);

        /// <summary>
        /// Returns this typed as MenuItemBase, so later calls in a chain see only the base members.
        /// </summary>
        public MenuItemBase Policy(string policyName)
        {
            PolicyName = policyName;
            return this;
        }

        public MenuItemBase DoNotRequireAuthentication()
        {
            AvailableWithoutAuthentication = true;
            return this;
        }

        public MenuItemBase UnauthenticatedUsersOnly()
        {
            AvailableToUnauthenticatedUsersOnly = true;
            return this;
        }

        public MenuItemBase RequireCustomAccessCheck(CustomAccessCheck customAccessCheck)
        {
            AppliedCustomAccessCheck = customAccessCheck;
            return this;
        }
    }
}
