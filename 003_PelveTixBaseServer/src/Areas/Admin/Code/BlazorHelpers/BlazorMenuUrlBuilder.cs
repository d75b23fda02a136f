/*
 * Builds menu link URLs as plain paths, without route tables: an "Area" value (matched
 * case-insensitively by RouteValueDictionary) becomes a leading path segment, and every other
 * value goes into an encoded query string. For action "Edit", controller "Users" and values { Area
 * = "Admin", id = 5 } the result is "/Admin/Users/Edit?id=5"; with no values it is "/Users/Edit".
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using PelveTix.Shared.Server.Services.Menu;

namespace PelveTix.Base.Server.Areas.Admin.Code.BlazorHelpers;

public class BlazorMenuUrlBuilder : IMenuUrlBuilder
{
    public string Action(string action, string controller, object? values = null)
    {
        var routeValues = new RouteValueDictionary(values);
        var area = routeValues.ContainsKey("Area")
            ? routeValues["Area"]?.ToString()
            : null;
        routeValues.Remove("Area");

        var basePath = string.IsNullOrEmpty(area)
            ? $"/{controller}/{action}"
            : $"/{area}/{controller}/{action}";

        if (routeValues.Any())
        {
            var queryString = QueryString.Create(
                routeValues.ToDictionary(
                    x => x.Key,
                    x => x.Value?.ToString()));
            basePath += queryString.ToUriComponent();
        }

        return basePath;
    }

    /// <summary>
    /// An app-relative "~/x" becomes the site path "/x"; other paths are returned unchanged, with
    /// no base path added.
    /// </summary>
    public string Content(string path) => path.StartsWith("~/") ? path.Substring(1) : path;
}
