/*
 * Foundation injector for the Base module that hands its work to SettingDbManager. Inject resolves
 * that manager from the given provider and calls its Inject without passing any of its own
 * arguments. Its sort value is 4.0, against 2.0 for the file-storage injector.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Core.Services.Setting;
using PelveTix.Shared.Core.Data.Foundation;

namespace PelveTix.Base.Core.Data.DataImporters.Foundation;

public class BaseFoundationSettingDataInjector : IFoundationDataInjector, IConfigSortable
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
        return 4.0d;
    }

    public void Inject(IServiceProvider serviceProvider, IConfigEntities configEntities, ILogger logger, DateTime baselineDate)
    {
        serviceProvider.GetService<SettingDbManager>().Inject();
    }
}
