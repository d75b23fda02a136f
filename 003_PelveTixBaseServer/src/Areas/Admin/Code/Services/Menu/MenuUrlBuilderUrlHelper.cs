using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Routing;
using PelveTix.Shared.Server.Services.Menu;

namespace PelveTix.Base.Server.Areas.Admin.Code.Services.Menu;

/// <summary>
/// Lets menu layers, which build their links through IUrlHelper, run where there is no MVC
/// request (Blazor): action and content links go to an IMenuUrlBuilder, and the action context
/// carries the current path.
/// </summary>
internal sealed class MenuUrlBuilderUrlHelper : IUrlHelper
{
    private readonly IMenuUrlBuilder _urlBuilder;

    public MenuUrlBuilderUrlHelper(IMenuUrlBuilder urlBuilder, string currentPath)
    {
        _urlBuilder = urlBuilder;
        var httpContext = new DefaultHttpContext();
        httpContext.Request.Path = string.IsNullOrEmpty(currentPath) || currentPath.StartsWith('/') ? currentPath : "/" + currentPath;
        ActionContext = new ActionContext { HttpContext = httpContext };
    }

    public ActionContext ActionContext { get; }

    public string? Action(UrlActionContext actionContext) =>
        _urlBuilder.Action(actionContext.Action ?? string.Empty, actionContext.Controller ?? string.Empty, actionContext.Values);

    public string? Content(string? contentPath) => _urlBuilder.Content(contentPath ?? string.Empty);

    /// <summary>
    /// Only site-relative paths ("/x", not "//x" or "/\x") are local.
    /// </summary>
    public bool IsLocalUrl(string? url) =>
        !string.IsNullOrEmpty(url) && url[0] == '/' && (url.Length == 1 || (url[1] != '/' && url[1] != '\\'));

    public string? Link(string? routeName, object? values) =>
        throw new NotSupportedException("Named routes are not available outside an MVC request.");

    public string? RouteUrl(UrlRouteContext routeContext) =>
        throw new NotSupportedException("Named routes are not available outside an MVC request.");
}
