using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Base.Core.Definitions.Master;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Models.Auth.InMemory;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server.StartupConfigures.Services.Auth;

/// <summary>
/// Builds the auth application of the running program before the service steps run, since the
/// steps take it as a parameter.
/// </summary>
public static class AuthStartupConfigureServiceHelper
{
    /// <summary>
    /// Merges every app config definition of the container into one master, then builds the
    /// in-memory auth data (tenants, roles, activities and the test data users) from it. Both are
    /// registered as singletons.
    /// </summary>
    public static AppConfigDefinitionsMaster GetAuthDefinitionMaster(IServiceCollection services, ConfigurationItemsContainer configurationItemsContainer,
        ILogger logger, AuthInMemorySettings authInMemorySettings)
    {
        var appConfigDefinitionsMaster = new AppConfigDefinitionsMaster();
        appConfigDefinitionsMaster.AddAppConfigDefintions(configurationItemsContainer.AppConfigDefinitions);
        appConfigDefinitionsMaster.Merge();

        services.AddSingleton(appConfigDefinitionsMaster);
        services.AddSingleton<IAppConfigDefinitionMaster>(appConfigDefinitionsMaster);

        var authInMemoryAppMasterTestData = new AuthInMemoryAppMasterTestData(appConfigDefinitionsMaster, logger, authInMemorySettings);
        authInMemoryAppMasterTestData.AuthInMemoryTestDataList.AddRange(
            SharedConfigSortableHelper.GetItemsInExecutionOrder(configurationItemsContainer.AuthInMemoryTestDataList.ToList()));
        authInMemoryAppMasterTestData.Merge();

        services.AddSingleton<IAuthInMemoryAppBaseData>(authInMemoryAppMasterTestData);

        return appConfigDefinitionsMaster;
    }

    /// <summary>
    /// The merged application is the one the program runs as; it is registered as a singleton.
    /// Settings without an ApplicationId take its id.
    /// </summary>
    public static ApplicationConfig GetSelectedAuthApplication(IServiceCollection services, AppSettings appSettings, AppConfigDefinitionsMaster appConfigDefinitionsMaster)
    {
        var application = appConfigDefinitionsMaster.GetApplication();

        if (string.IsNullOrEmpty(appSettings.ApplicationId))
        {
            appSettings.ApplicationId = application.ApplicationId;
        }

        services.AddSingleton(application);

        return application;
    }
}
