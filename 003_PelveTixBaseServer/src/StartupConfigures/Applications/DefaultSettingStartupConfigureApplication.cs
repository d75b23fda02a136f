using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Services.ContextSettings;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Applications;

/// <summary>
/// First step of the pipeline: adds every setting of the container's setting setups, in execution
/// order, with its default value to the context settings. Settings flagged AddDirectlyToMemory stay
/// in memory only; the others are written to the database by the foundation setting injector.
/// The translation areas of SharedSettingsDefinition, which no setting setup holds, are added the
/// same way, with their example JSON as default, as translation settings.
/// </summary>
public class DefaultSettingStartupConfigureApplication : IStartupConfigureApplication, IConfigSortable
{
    public string GetModuleName() => "Base";

    public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

    public double GetSortOrder() => 1.0;

    public void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams)
    {
        var logger = startupConfigureApplicationParams.LoggerFactory.CreateLogger(GetName());

        using var serviceScope = startupConfigureApplicationParams.ApplicationBuilder.ApplicationServices.GetRequiredService<IServiceScopeFactory>().CreateScope();
        var serviceProvider = serviceScope.ServiceProvider;
        var contextSettingService = serviceProvider.GetRequiredService<IContextSettingService>();

        var settingSetups = SharedConfigSortableHelper.GetItemsInExecutionOrder(startupConfigureApplicationParams.ConfigurationItemsContainer.SettingSetups.ToList());
        foreach (var settingSetup in settingSetups)
        {
            SharedConfigSortableHelper.Validate(logger, ConfigSortableType.SettingSetup, settingSetup);

            foreach (var setting in settingSetup.GetSharedSettingsWithDefaultObjectValue(serviceProvider))
            {
                var serviceStatus = contextSettingService.AddNewSharedSettingWithDefaultObjectValue(setting.SharedSetting, setting.DefaultValue, setting.AddDirectlyToMemory);
                if (!serviceStatus.StatusOk)
                {
                    logger.LogError($"Failed to add default setting '{setting.SharedSetting.Key}': {serviceStatus.InternalErrorMessage}");
                }
            }

            SharedConfigSortableHelper.LogConfigured(logger, ConfigSortableType.SettingSetup, settingSetup);
        }

        var contextSettingListManager = serviceProvider.GetRequiredService<IContextSettingListManager>();
        foreach (var translation in SharedSettingsDefinition.GetAll().Where(x => x.CategoryName == SharedSettingsDefinition.Translation.CategoryName))
        {
            var serviceStatus = contextSettingService.AddNewSharedSettingWithDefaultObjectValue(translation, translation.ExampleValue, true);
            if (!serviceStatus.StatusOk)
            {
                logger.LogError($"Failed to add default setting '{translation.Key}': {serviceStatus.InternalErrorMessage}");
            }
            contextSettingListManager.Get(translation.Key).DataType = SharedSettingDataType.Translation;
        }
    }
}
