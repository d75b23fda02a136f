/*
 * Runs as the Base module startup step ordered at 1.1, writing diagnostics once the application is
 * configured. It logs the environment mode, hosting name and override flag, then every app
 * settings path. Next it flushes and clears the messages buffered by the memory logger during
 * service configuration. It then sends a startup heartbeat, where a failure is logged without
 * stopping startup. Finally it writes one test entry inside a scope of sample properties.
 */
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using PelveTix.Auth.Client.Models.Logging;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Server.Code.Logging;
using PelveTix.Shared.Core.Code.Logging.Memory;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.SharedImplementations.AuthContract;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Applications;

public class LogStartupConfigureApplication : IStartupConfigureApplication, IConfigSortable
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
        return 1.1;
    }

    public void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams)
    {
        var logger = startupConfigureApplicationParams.LoggerFactory.CreateLogger<Startup>();
        logger.LogInformation("Application Started!");

        EnvironmentMode environmentMode = startupConfigureApplicationParams.EnvironmentHandler.EnvironmentMode;
        bool isOverrideEnabled = startupConfigureApplicationParams.EnvironmentHandler.IsOverrideEnvironmentEnabled();
        var logText = $"Environment: '{environmentMode}'" +
                      $", HostingEnvironmentName: '{startupConfigureApplicationParams.EnvironmentHandler.EnvironmentName}'" +
                      $", IsOverrideEnabled: {isOverrideEnabled}";
        logger.LogInformation(logText);

        // Each entry is logged as key, a colon and a space, then the value.
        var paths = startupConfigureApplicationParams.EnvironmentHandler.GetAppSettingsPaths();
        logger.LogInformation("AppSettings paths:");

        foreach (var path in paths)
        {
            logger.LogInformation(path.Key + ": " + path.Value);
        }

        // Must run after the messages above so the buffered startup messages follow them in the
        // log.
        FlushLoggingFromBaseStartupConfigureServices(logger);

        try
        {
            // The heartbeat is wrapped on its own so that a failure only logs an error and the
            // remaining logging still runs.
            HeartbeatClient.DefaultClient.Heartbeat("Startup Heartbeat Thread!");
        }
        catch (Exception e)
        {
            logger.LogError(e, "Failed to send the startup heartbeat!");
        }

        var exampleClassObject = new LogStartupExample { Name = "Base Test Class Json Example" };
        var exampleSerializer = new AuthContractJsonConverter();
        // Serializes the sample object with the auth contract converter so the scope can carry a
        // JSON string under CustomJsonKey.
        string exampleClassObjectAsJson = exampleSerializer.SerializeObject(exampleClassObject);

        // The values mix strings, ints, a DateTime, a bool, a decimal and a JSON string, so one
        // entry carries a property of each type.
        var scopeDictionary = new Dictionary<string, object>()
        {
            { "USERID", "baseUserId" },
            { "USERNAME", "baseUserName" },
            { "ENTITYID", "99999" },
            { "ENTITYTYPE", 2 },
            { "ENTITYTYPENAME", LoggingMessageEntityType.Customer.ToString() },
            { "ENTITYVALUENAME", "Base Customer AB" },
            { "ENTITYID2", "88888" },
            { "ENTITYTYPE2", 1 },
            { "ENTITYTYPENAME2", LoggingMessageEntityType.Vendor.ToString() },
            { "ENTITYVALUENAME2", "Base Vendor AB" },
            { "ABSOLUTEURI", "https://portal.example/admin" },
            { "RAWURL", "admin" },
            { "ADDITIONALINFORMATION", "base additional info" },
            { "CustomStringKey", "baseValue" },
            { "CustomIntKey", 33 },
            { "CustomDateTimeKey", new System.DateTime(2023, 4, 28) },
            { "CustomBoolKey", true },
            { "CustomDecimalKey", (decimal)2.3 },
            { "CustomJsonKey",  exampleClassObjectAsJson }
        };

        // The scope properties apply only to entries written inside this block and are dropped
        // when it is disposed.
        using (logger.BeginScope(scopeDictionary))
        {
            logger.LogInformation("Test logging from base server startup!");
        }
    }

    private static void FlushLoggingFromBaseStartupConfigureServices(ILogger logger)
    {
        // Reads the buffer of the memory logger with this name as one string, passing Debug as the
        // level. The name must match the one cleared below.
        var memoryShipOutputMessage = MemoryLogger.GetLogGteAsString("BaseStartupMemoryLogger", LogLevel.Debug);
        logger.LogDebug("Flush logging from 'Base Startup ConfigureServices':");
        logger.LogDebug(memoryShipOutputMessage);
        // Clearing after writing means a later flush will not log the same messages again.
        MemoryLogger.ClearLog("BaseStartupMemoryLogger");
    }
}
