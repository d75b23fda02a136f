/*
 * Computes a CSS class for navigation markup by comparing a target against the route values of the
 * request being rendered. On a match it returns the class, and otherwise an empty string.
 * IsSelected compares controller, action and id, and fills any omitted argument from the current
 * route so that argument always matches. ResolveActivationCssClass reads a URL string for area,
 * controller and action path segments. When that URL carries a query string, it also needs
 * CheckQuerystringParameterRequirements to confirm that the current request has those parameters.
 * All comparisons are made case-insensitive through ToLower.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace PelveTix.Base.Server.Areas.Admin.Code.Services
{
    public static class HtmlExtensions
    {
        /// <summary>
        /// Checks whether the specified controller and action names match the currently executing
        /// action and controller.
        /// </summary>
        /// <param name="html">The HTML helper instance that this method extends.</param>
        /// <param name="controller">The controller name to check or null to ignore.</param>
        /// <param name="action">The action name to check or null to ignore.</param>
        /// <param name="id">The id to check or null to ignore.</param>
        /// <param name="cssClass">The CSS class to return if the controller names match; otherwise an
        /// empty string. If not specified then "active" will be returned.</param>
        /// <returns>The value specified by the <paramref name="cssClass"/> parameter if the
        /// controller name matches; otherwise an empty string.</returns>
        public static string IsSelected(this IHtmlHelper html, string controller = null, string action = null, string id = null, string cssClass = null)
        {
            if (String.IsNullOrEmpty(cssClass))
            {
                cssClass = "active";
            }

            // Missing route values become empty strings, so the ToLower comparisons below never
            // see null.
            var currentAction = (string)html.ViewContext.RouteData.Values["action"] ?? "";
            var currentController = (string)html.ViewContext.RouteData.Values["controller"] ?? "";
            var currentId = (string)html.ViewContext.RouteData.Values["id"] ?? "";

            // An omitted argument takes the current route value and so cannot cause a mismatch; a
            // call with no arguments therefore always returns the class.
            if (String.IsNullOrEmpty(controller))
            {
                controller = currentController;
            }

            if (String.IsNullOrEmpty(action))
            {
                action = currentAction;
            }

            if (String.IsNullOrEmpty(id))
            {
                id = currentId;
            }

            // Example: controller "Users" with action and id omitted, on route Users/Edit with no
            // id, compares users==users, edit==edit and empty==empty, so "active" is returned.
            if (controller.ToLower() != currentController.ToLower() || action.ToLower() != currentAction.ToLower() || id.ToLower() != currentId.ToLower())
            {
                return string.Empty;
            }

            return cssClass;
        }

        public static string ResolveActivationCssClass(this IHtmlHelper html, string url)
        {
            // A null or empty URL never activates anything.
            if (String.IsNullOrEmpty(url))
            {
                return String.Empty;
            }

            url = url.ToLower();

            string cssClassName = "active";
            string routeDataArea = ((string)html.ViewContext.RouteData.Values["area"] ?? string.Empty).ToLower();
            string routeDataController = ((string)html.ViewContext.RouteData.Values["controller"] ?? string.Empty).ToLower();
            string routeDataAction = ((string)html.ViewContext.RouteData.Values["action"] ?? string.Empty).ToLower();

            // Computed once up front, but consulted only when the URL contains a question mark.
            bool querystringRequirementsCheckResult = CheckQuerystringParameterRequirements(html, url);

            // Area, controller and action must appear as whole path segments. Example: on route
            // Admin/Users/Edit, "/admin/users/edit?id=5" returns "active" when the request has
            // id=5 and an empty string when it has id=7.
            if (url.Contains("/" + routeDataArea + "/"))
            {
                if (url.Contains("/" + routeDataController + "/"))
                {
                    if (url.Contains("/" + routeDataAction + "/") ||
                        url.Contains("/" + routeDataAction + "?") ||
                        url.Contains("/" + routeDataAction + "#") ||
                        url.EndsWith("/" + routeDataAction))
                    {
                        if (url.Contains("?") && !querystringRequirementsCheckResult)
                        {
                            return string.Empty;
                        }

                        return cssClassName;
                    }
                }
                // A URL that stops at the controller counts as its index action, so "/admin/users"
                // is active on Admin/Users/Index.
                if ((url.Contains("/" + routeDataController + "?") ||
                     url.Contains("/" + routeDataController + "#") ||
                     url.EndsWith("/" + routeDataController)) &&
                    routeDataAction == "index")
                {
                    if (url.Contains("?") && !querystringRequirementsCheckResult)
                    {
                        return string.Empty;
                    }

                    return cssClassName;
                }
            }

            // A URL that stops at the area counts as its Home/Index page; this is also reached
            // when the area segment matched but nothing inside it did.
            if ((url.Contains("/" + routeDataArea + "?") ||
                 url.Contains("/" + routeDataArea + "#") ||
                 url.EndsWith("/" + routeDataArea)) &&
                routeDataController == "home" &&
                routeDataAction == "index")
            {
                if (url.Contains("?") && !querystringRequirementsCheckResult)
                {
                    return string.Empty;
                }

                return cssClassName;
            }

            return String.Empty;
        }

        private static bool CheckQuerystringParameterRequirements(IHtmlHelper html, string url)
        {
            bool result = true;
            if (url.Contains("?"))
            {
                // Everything after the first question mark is split on ampersands into name=value
                // pairs.
                string querystring = url.Substring(url.IndexOf("?", StringComparison.Ordinal) + 1);
                querystring = querystring.ToLower();
                string[] querystringParameterArray = querystring.Split("&");
                foreach (var queryStringParameterPair in querystringParameterArray)
                {
                    string[] pair = queryStringParameterPair.Split("=");
                    // Request query keys are lowercased to match the already lowercased URL names;
                    // a default pair with a null Key means the request lacks that parameter.
                    var parameterWithMatchingName = html.ViewContext.HttpContext.Request.Query.FirstOrDefault(x => x.Key.ToLower() == pair[0]);
                    if (parameterWithMatchingName.Key == null)
                    {
                        result = false;
                        continue;
                    }

                    // A parameter written without exactly one equals sign only has to be present,
                    // and its value is not compared.
                    if (pair.Length != 2)
                    {
                        continue;
                    }

                    // The loop carries on after a failure, but any missing or mismatched parameter
                    // leaves the result false.
                    if (parameterWithMatchingName.Value.ToString().ToLower() != pair[1].ToLower())
                    {
                        result = false;
                    }
                }
            }

            return result;
        }
    }
}
