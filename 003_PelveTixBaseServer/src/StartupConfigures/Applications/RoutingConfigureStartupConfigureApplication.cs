using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Server.Dependencies;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Applications;

/// <summary>
/// Startup step that registers routing definitions and then maps MVC routes.
/// </summary>
public class RoutingConfigureStartupConfigureApplication : IStartupConfigureApplication, IConfigSortable
{
    public string GetModuleName()
    {
        return "Base";
    }

    public string GetName()
    {
        return System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
    }

    public double GetSortOrder()
    {
        return 2.5;
    }

    public void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams)
    {
        List<IRoutingDefinition> unsortedRoutingDefinitions = startupConfigureApplicationParams.ConfigurationItemsContainer.RoutingDefinitions.ToList();
        // Registration follows the shared execution order, while route mapping below uses its own
        // descending sort order.
        var sortedRoutingDefinitions = SharedConfigSortableHelper.GetItemsInExecutionOrder(unsortedRoutingDefinitions).ToList();

        foreach (IRoutingDefinition routingDefinition in sortedRoutingDefinitions)
        {
            routingDefinition.Register(
                startupConfigureApplicationParams.ApplicationBuilder,
                startupConfigureApplicationParams.EnvironmentHandler.EnvironmentMode);
        }

        var routeNamesTaken = new List<string>();

        // Route names must be unique, so only the first route with a given name is mapped.
        startupConfigureApplicationParams.ApplicationBuilder.UseMvc(routes =>
        {
            // Definitions with a higher sort order map first, so they win name clashes and match
            // ahead of the others.
            var routingDefinitions = unsortedRoutingDefinitions.OrderByDescending(x => x.GetSortOrder()).ToList();
            foreach (IRoutingDefinition mapMvcRouteConfig in routingDefinitions)
            {
                startupConfigureApplicationParams.CancellationToken.ThrowIfCancellationRequested();

                var mapMvcRoutes = mapMvcRouteConfig.MapMvcRoutes;
                foreach (MapMvcRouteItem mapMvcRoute in mapMvcRoutes)
                {
                    // True when the name is not yet taken. For example, two definitions both
                    // defining "default" map only the first one.
                    bool alreadyAddedRouteName = routeNamesTaken.All(x => x != mapMvcRoute.Name);
                    if (alreadyAddedRouteName)
                    {
                        routes.MapRoute(
                            mapMvcRoute.Name,
                            mapMvcRoute.Template,
                            mapMvcRoute.Defaults,
                            mapMvcRoute.Constraints
                        );
                        routeNamesTaken.Add(mapMvcRoute.Name);
                    }
                }
            }
        });
    }
}
