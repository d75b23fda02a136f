using System.Collections.Generic;
using System.Linq;
using PelveTix.Shared.Server.Dependencies;
using PelveTix.Shared.Server.StartupConfigures;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;

namespace PelveTix.Base.Server.StartupConfigures.Applications
{
    /// <summary>
    /// Lets each routing definition register its own middleware, then maps MVC routes by name. The
    /// first definition that uses a name wins.
    /// </summary>
    public class RoutingConfigureApplication : BaseStartupConfigureItem, IStartupConfigureApplication
    {
        #region Public Methods and Operators

        public void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams)
        {
            // Middleware is registered in ascending sort order, so a definition with a lower order
            // runs earlier in the pipeline.
            foreach (IRoutingDefinition routingDefinition in startupConfigureApplicationParams.ConfigurationItemsContainer.RoutingDefinitions.OrderBy(x => x.GetSortOrder()).AsEnumerable())
            {
                routingDefinition.Register(
                    startupConfigureApplicationParams.ApplicationBuilder,
                    startupConfigureApplicationParams.EnvironmentHandler.EnvironmentMode);
            }

            // Normal Routing...
            List<string> routeNamesTaken = new List<string>();
            startupConfigureApplicationParams.ApplicationBuilder.UseMvc(routes =>
            {
                // Route mapping runs in descending sort order, the reverse of middleware
                // registration. When a name is duplicated, the definition with the highest sort
                // order keeps it, and later duplicates are skipped silently instead of throwing.
                foreach (
                    IRoutingDefinition routingDefinition in
                    startupConfigureApplicationParams.ConfigurationItemsContainer.RoutingDefinitions
                        .OrderByDescending(x => x.GetSortOrder()).AsEnumerable())
                {
                    List<MapMvcRouteItem> mapMvcRoutes = routingDefinition.MapMvcRoutes;

                    foreach (MapMvcRouteItem mapMvcRoute in mapMvcRoutes)
                    {
                        // Names are compared case-sensitively, so "Default" and "default" both get
                        // mapped.
                        if (routeNamesTaken.All(x => x != mapMvcRoute.Name))
                        {
                            routes.MapRoute(
                                mapMvcRoute.Name,
                                mapMvcRoute.Template,
                                mapMvcRoute.Defaults,
                                mapMvcRoute.Constraints);
                            routeNamesTaken.Add(mapMvcRoute.Name);
                        }
                    }
                }
            });
        }

        #endregion Methods
    }
}
