/*
 * Starts the Base module's web host: Kestrel with IIS integration, the Startup class, and startup
 * errors captured with detailed errors enabled. App configuration comes from JSON files that
 * SettingsHelper adds after it has been initialised with the module name, environment name and
 * application base directory. Logging goes only to debug, console and log4net output.
 */
using PelveTix.Shared.Core.Configuration;

using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace PelveTix.Base.Server;

public class Program
{
    private const string moduleName = "Base";

    public static void Main(string[] args)
    {
        IHost host = CreateHostBuilder(args)
                        .Build();

        host.Run();
    }

    public static IHostBuilder CreateHostBuilder(string[] args)
    {
        return Host.CreateDefaultBuilder(args)
        .ConfigureWebHostDefaults(webBuilder =>
        {
            webBuilder.UseKestrel();
            // The content root is the process's working directory, while the settings below use
            // the AppDomain base directory; the two differ when the process starts from another
            // folder.
            webBuilder.UseContentRoot(Directory.GetCurrentDirectory());
            webBuilder.UseIISIntegration();
            webBuilder.UseStartup<Startup>();
            webBuilder.CaptureStartupErrors(true);
            webBuilder.UseSetting("detailedErrors", "true");
            webBuilder.ConfigureAppConfiguration((hostingContext, config) =>
            {
                string basePath = AppDomain.CurrentDomain.BaseDirectory;
                IWebHostEnvironment environment = hostingContext.HostingEnvironment;

                SettingsHelper.Init(moduleName, environment.EnvironmentName, basePath);
                SettingsHelper.AddJsonFiles(config);
            });
        })
        .ConfigureLogging(logging =>
        {
            // ClearProviders removes the providers that the default builder added, so only the
            // three below receive log output. log4net reads its setup from log4net.config.
            logging.ClearProviders();
            logging.AddDebug();
            logging.AddConsole();

            logging.AddLog4Net("log4net.config");
        });
    }
}
