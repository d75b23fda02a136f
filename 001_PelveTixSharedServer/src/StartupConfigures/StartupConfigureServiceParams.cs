/*
 * Groups the inputs that service-registration startup steps receive: the service collection,
 * environment mode and host environment, configuration, settings, selected auth application,
 * connection string and a memory logger.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Shared.Server.StartupConfigures
{
    public class StartupConfigureServiceParams
    {
        public IServiceCollection Services { get; set; }
        public EnvironmentMode EnvironmentMode { get; set; }
        public ConfigurationItemsContainer ConfigurationItemsContainer { get; set; }
        public string DefaultConnectionString { get; set; }
        public ILogger MemoryLogger { get; set; }
        public AppSettings AppSettings { get; set; }
        public ApplicationConfig SelectedAuthApplication { get; set; }
        public IConfiguration Configuration { get; set; }
        /// <summary>
        /// HostingEnvironment returns this same instance, so setting Environment sets both names.
        /// </summary>
        public IWebHostEnvironment Environment { get; set; }
        /// <summary>
        /// The name some steps read Environment under.
        /// </summary>
        public IWebHostEnvironment HostingEnvironment => Environment;
    }
}
