/*
 * Adapts an MVC URL helper to the menu URL builder interface, so menu items can resolve controller
 * actions and content paths.
 */
using Microsoft.AspNetCore.Mvc;
using PelveTix.Shared.Server.Services.Menu;

namespace PelveTix.Base.Server.Areas.Admin.Code.Services.Menu;

public class MvcMenuUrlBuilder : IMenuUrlBuilder
{
    private readonly IUrlHelper _urlHelper;

    public MvcMenuUrlBuilder(IUrlHelper urlHelper)
    {
        _urlHelper = urlHelper;
    }

    /// <summary>
    /// A null route result becomes "#".
    /// </summary>
    public string Action(string action, string controller, object? values = null)
        => _urlHelper.Action(action, controller, values) ?? "#";

    public string Content(string path)
        => _urlHelper.Content(path);
}
