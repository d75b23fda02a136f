/*
 * Describes a module's routing. Register wires the module onto the application builder for an
 * environment mode, and the properties give its start page, its MVC route items and its URLs for
 * 404, 500 and exception errors.
 */
using Microsoft.AspNetCore.Builder;
using System.Collections.Generic;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Configuration;

namespace PelveTix.Shared.Server.Dependencies
{
    public interface IRoutingDefinition : IConfigSortable
    {
        void Register(IApplicationBuilder app, EnvironmentMode environmentMode);

        string StartPageUrl { get; }
        List<MapMvcRouteItem> MapMvcRoutes { get; }
        string ErrorPage404Url { get; }
        string ErrorPage500Url { get; }
        string ErrorPageExceptionUrl { get; }

    }
}
