/*
 * Groups the inputs that application-configure startup steps receive: builder, configuration
 * handlers and container, selected auth application, logging, environment, settings, connection
 * string and a cancellation token.
 */
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Shared.Server.StartupConfigures
{
    public class StartupConfigureApplicationParams
    {       
        public IApplicationBuilder ApplicationBuilder { get; set; }
        public ConfigHandler ConfigEntitiesHandler { get; set; }
        public ConfigurationItemsContainer ConfigurationItemsContainer { get; set; }
        public ApplicationConfig SelectedAuthApplication { get; set; }
        public ILoggerFactory LoggerFactory { get; set; }
        public IEnvironmentHandler EnvironmentHandler { get; set; }
        public AppSettings AppSettings { get; set; }
        public string DefaultConnectionString { get; set; }
        /// <summary>
        /// Lets a configure step stop long-running setup work when cancellation is requested.
        /// </summary>
        public CancellationToken CancellationToken { get; set; }
    }
}
