/*
 * Marked Test, this Base setup is chosen by DemoTestDataSetupCollection for Test requests, and its
 * RestoreData and InjectData touch no data. Each of them only increments its own counter, so the
 * number of calls can be read afterwards. The setup is Active and has a sort value of 1.0, the
 * same as its Demo counterpart.
 */
using System;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Data.Demo;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Core.Data.DataImporters.Demo;

/// <summary>
/// Example of a testable base data setup.
/// This setup has no direct function only to see that it works
/// </summary>
public class BaseTestDoNothingDataSetup : IDemoTestDataSetup, IConfigSortableExtended
{
    public int RestoreDataCounter { get; set; }
    public int InjectDataCounter { get; set; }

    public string GetModuleName()
    {
        return "Base";
    }

    public string GetName()
    {
        // Evaluates to BaseTestDoNothingDataSetup. That is the value a name lookup compares in
        // lower case.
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
        return "Example of a testable base data setup. This setup has no direct function only to see that it works";
    }

    public DemoTestStatusType DemoTestStatusType => DemoTestStatusType.Test;

    public void RestoreData(IServiceProvider serviceProvider, string tenantId)
    {
        RestoreDataCounter++;
    }

    public void InjectData(IServiceProvider serviceProvider, string tenantId)
    {
        InjectDataCounter++;
    }
}
