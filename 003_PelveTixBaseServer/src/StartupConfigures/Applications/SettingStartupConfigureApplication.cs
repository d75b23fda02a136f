using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Definitions.Settings;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Services.ContextSettings;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Applications;

/// <summary>
/// Adds the user and tenant setting values of the container's setting setups, in execution order,
/// to the context settings. A value with action Add is only added when the setting has no value
/// yet for that data type and entity; AddOrUpdate replaces it.
/// </summary>
public class SettingStartupConfigureApplication : IStartupConfigureApplication, IConfigSortable
{
    public string GetModuleName() => "Base";

    public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

    /// <summary>
    /// 2.9 runs after the default settings (1.0) and the data injection (2.1), so values attach to
    /// settings that already exist.
    /// </summary>
    public double GetSortOrder() => 2.9;

    public void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams)
    {
        var logger = startupConfigureApplicationParams.LoggerFactory.CreateLogger(GetName());
        var environmentHandler = startupConfigureApplicationParams.EnvironmentHandler;

        using var serviceScope = startupConfigureApplicationParams.ApplicationBuilder.ApplicationServices.GetRequiredService<IServiceScopeFactory>().CreateScope();
        var serviceProvider = serviceScope.ServiceProvider;
        var contextSettingService = serviceProvider.GetRequiredService<IContextSettingService>();
        var contextSettingListManager = serviceProvider.GetRequiredService<IContextSettingListManager>();

        var settingSetups = SharedConfigSortableHelper.GetItemsInExecutionOrder(startupConfigureApplicationParams.ConfigurationItemsContainer.SettingSetups.ToList());
        foreach (var settingSetup in settingSetups)
        {
            SharedConfigSortableHelper.Validate(logger, ConfigSortableType.SettingSetup, settingSetup);

            // A new data type object is made per setup. Only its Id is compared when checking for
            // an existing value.
            var userDataType = new SettingDataTypeDefinition.SettingUserDataType();
            foreach (var setting in settingSetup.GetUserSharedSettings(serviceProvider, environmentHandler))
            {
                AddSettingValue(contextSettingService, contextSettingListManager, logger, userDataType, setting);
            }

            var tenantDataType = new SettingDataTypeDefinition.SettingTenantDataType();
            foreach (var setting in settingSetup.GetTenantSharedSettings(serviceProvider, environmentHandler))
            {
                AddSettingValue(contextSettingService, contextSettingListManager, logger, tenantDataType, setting);
            }

            SharedConfigSortableHelper.LogConfigured(logger, ConfigSortableType.SettingSetup, settingSetup);
        }
    }

    /// <summary>
    /// With Add, a value is skipped when the same data type, EntityId and EntityId2 already has
    /// one. For example, an existing user value for user A is kept, while a value for user B is
    /// still added. Every other action goes straight to AppendOrUpdateSettingValue.
    /// </summary>
    private static void AddSettingValue(IContextSettingService contextSettingService, IContextSettingListManager contextSettingListManager,
        ILogger logger, ISettingDataType dataType, SharedSettingWithValue setting)
    {
        if (setting.ActionType == SharedSettingActionType.Add)
        {
            // An unknown setting name gives null here. The value is then passed on to
            // AppendOrUpdateSettingValue, whose status reports the outcome.
            var settingDefinition = contextSettingListManager.Get(setting.SettingName);
            if (settingDefinition != null && settingDefinition.SettingValues.Any(x => x.SettingDataTypeId == dataType.Id && x.EntityId == setting.EntityId && x.EntityId2 == setting.EntityId2))
            {
                return;
            }
        }

        var serviceStatus = contextSettingService.AppendOrUpdateSettingValue(setting.SettingName, dataType, setting.Value, setting.EntityId, setting.EntityId2);
        // Failures are logged rather than thrown, so the remaining values are still added.
        if (!serviceStatus.StatusOk)
        {
            logger.LogError($"Failed to add setting value '{setting.SettingName}' for '{setting.EntityId}': {serviceStatus.InternalErrorMessage}");
        }
    }
}
