/*
 * Supplies the "Base" module's routing settings: its module name, sort order, start and error page
 * paths, and two MVC route templates. Register adds a middleware that only awaits the next
 * delegate, so requests pass through it unchanged.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Server.Dependencies;
using System.Collections.Generic;
using System.Reflection;

namespace PelveTix.Base.Server.Configuration;

public class BaseRoutingDefinition : IRoutingDefinition, IConfigSortable
{
    public string GetModuleName()
    {
        return "Base";
    }
    public string GetName()
    {
        // Reflection reads the declaring class of this method, so this returns
        // "BaseRoutingDefinition".
        return MethodBase.GetCurrentMethod().DeclaringType.Name;
    }
    public double GetSortOrder()
    {
        return 1.0;
    }
    public void Register(IApplicationBuilder app, EnvironmentMode environmentMode)
    {
        app.Use(async (context, next) =>
        {
            await next();
        });
    }

    public string StartPageUrl => "~/Admin/Home";
    public string ErrorPage404Url => "/Admin/Home/Error404";
    public string ErrorPage500Url => "/Admin/Home/Error500";
    public string ErrorPageExceptionUrl => "/Admin/Home/ErrorException";

    /// <summary>
    /// Each read builds a new list. In the first template, {area:exists} only matches a segment
    /// that names a registered area. Both templates default to Home/Index and leave id optional.
    /// </summary>
    public List<MapMvcRouteItem> MapMvcRoutes => new()
    {
        new MapMvcRouteItem { Name = "areas", Template = "{area:exists}/{controller=Home}/{action=Index}/{id?}", },
        new MapMvcRouteItem { Name = "default", Template = "{controller=Home}/{action=Index}/{id?}", },
    };
}
