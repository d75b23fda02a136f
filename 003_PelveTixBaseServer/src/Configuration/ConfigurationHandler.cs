/*
 * Exposes settings from the injected configuration and the web root path from the hosting
 * environment; each getter does a fresh lookup on every call, and nothing is cached.
 */
using Microsoft.AspNetCore.Hosting;
using IHostingEnvironment = Microsoft.AspNetCore.Hosting.IHostingEnvironment;
using Microsoft.Extensions.Configuration;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server.Configuration
{
	public class ConfigurationHandler : IConfigurationHandler
	{
		private readonly IConfiguration _configuration;
		private readonly IHostingEnvironment _hostingEnvironment;

		public ConfigurationHandler(IConfiguration configuration, IHostingEnvironment hostingEnvironment)
		{
			_configuration = configuration;
			_hostingEnvironment = hostingEnvironment;
		}

		public AppSettings GetAppSettings()
		{
			var appSettingsSection = _configuration.GetSection("AppSettings");
			// Binds the section's keys onto a new AppSettings; if the section is absent, this
			// yields null.
			var appSettings = appSettingsSection.Get<AppSettings>();

			return appSettings;
		}

		public string GetConnectionString(string name)
		{
			// Reads the key ConnectionStrings:name and returns null when it is missing.
			var connectionString = _configuration.GetConnectionString(name);

			return connectionString;
		}

		public string GetSearchIndexFolder()
		{
			var indexFolderSection = _configuration.GetSection("SearchIndexFolder");

			// Value is null if the key is missing or only has child keys.
			return indexFolderSection.Value;
		}

		public string GetAdvancedFilterIndexFolder()
		{
			var indexFolderSection = _configuration.GetSection("AdvancedFilterIndexFolder");

			return indexFolderSection.Value;
		}

		public string GetWebRootPath()
		{
			return _hostingEnvironment.WebRootPath;
		}
	}
}
