/*
 * Data setup for the Base module that changes no data and is marked Demo, so
 * DemoTestDataSetupCollection selects it for Demo requests. RestoreData and InjectData only
 * increment their public counters, which lets a caller check how often each one ran. The setup
 * reports an Active start mode and a sort value of 1.0.
 */
using System;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Data.Demo;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Core.Data.DataImporters.Demo;

/// <summary>
/// Example of a demonstrable base data setup.
/// This setup has no direct function only to see that it works
/// </summary>
public class BaseDemoDoNothingDataSetup : IDemoTestDataSetup, IConfigSortableExtended
{
    public int RestoreDataCounter { get; set; }
    public int InjectDataCounter { get; set; }

    public string GetModuleName()
    {
        return "Base";
    }

    public string GetName()
    {
        // Returns the simple class name through reflection, here BaseDemoDoNothingDataSetup.
        // Lookups by name match against this value, ignoring case.
        return System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
    }

    public double GetSortOrder()
    {
        return 1.0d;
    }

    public ConfigStartModeType GetStartMode()
    {
        return ConfigStartModeType.Active;
    }

    public string GetDescription()
    {
        return "Example of a demonstrable base data setup. This setup has no direct function only to see that it works";
    }

    public DemoTestStatusType DemoTestStatusType => DemoTestStatusType.Demo;

    public void RestoreData(IServiceProvider serviceProvider, string tenantId)
    {
        RestoreDataCounter++;
    }

    public void InjectData(IServiceProvider serviceProvider, string tenantId)
    {
        InjectDataCounter++;
    }
}
