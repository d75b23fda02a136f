/*
 * Filters and orders the injected IDemoTestDataSetup instances for one DemoTestStatusType, and a
 * setup marked DemoAndTest matches both Demo and Test. GetOrderedSetups keeps only Active setups.
 * GetAvailableSetupsFromNames searches a wider pool, with any start mode except None and Inactive,
 * and picks setups by class name. GetSetupInfos turns a chosen list into text with one line per
 * setup. Every setup must also implement IConfigSortableExtended, because both filters cast to it
 * to read the start mode, and a setup that doesn't causes InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Data.Demo;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Core.Data.DataImporters.Demo;

public class DemoTestDataSetupCollection : IDemoTestDataSetupCollection
{
    private readonly IList<IDemoTestDataSetup> _demoTestDataSetups;

    public DemoTestDataSetupCollection(IList<IDemoTestDataSetup> demoTestDataSetups)
    {
        _demoTestDataSetups = demoTestDataSetups;
    }

    public IList<IDemoTestDataSetup> GetOrderedSetups(DemoTestStatusType demoTestType)
    {
        // The filter runs first, and only the matching setups are passed to
        // SharedConfigSortableHelper.GetItemsInExecutionOrder for ordering.
        return SharedConfigSortableHelper.GetItemsInExecutionOrder<IDemoTestDataSetup>(
            _demoTestDataSetups
                .Where(x => (x.DemoTestStatusType == demoTestType || x.DemoTestStatusType == DemoTestStatusType.DemoAndTest) &&
                    ((IConfigSortableExtended)x).GetStartMode() == ConfigStartModeType.Active)
                .ToList()
               ).ToList();
    }

    /// <summary>
    /// The result follows the order of setupClassNames, not the sort order, and a name given twice
    /// adds the same instance twice. Example: "  BaseDemoDoNothingDataSetup " with Demo is trimmed
    /// and lower-cased, then matched against the lower-cased GetName.
    /// </summary>
    public IList<IDemoTestDataSetup> GetAvailableSetupsFromNames(DemoTestStatusType demoTestType, List<string> setupClassNames)
    {
        if (setupClassNames == null || !setupClassNames.Any())
        {
            return new List<IDemoTestDataSetup>();
        }
        var setups = new List<IDemoTestDataSetup>();

        var orderedSetups = GetAllAvailableOrderedSetups(demoTestType);
        foreach (var setupClassNameOriginal in setupClassNames)
        {
            var fixedSetupClassName = setupClassNameOriginal.ToLower().Trim();
            // Names that are empty or only whitespace become empty after Trim and are skipped
            // rather than failing.
            if (string.IsNullOrEmpty(fixedSetupClassName))
            {
                continue;
            }

            var testDataSetup = orderedSetups.FirstOrDefault(x =>
                x.GetName().ToLower().Equals(fixedSetupClassName));
            if (testDataSetup != null)
            {
                setups.Add(testDataSetup);
            }
            else
            {
                // One unknown name ends the whole call, and the setups gathered before it are not
                // returned.
                throw new Exception("Setup not found with name: " + setupClassNameOriginal);
            }
        }
        return setups;
    }

    /// <summary>
    /// Null or empty input returns "". Entries are joined by Environment.NewLine with no trailing
    /// newline, so one setup gives "  name: 'BaseDemoDoNothingDataSetup' - module: 'Base' - order:
    /// 1".
    /// </summary>
    public string GetSetupInfos(IList<IDemoTestDataSetup> setups)
    {
        var infos = "";
        if (setups != null)
        {
            foreach (var setup in setups)
            {
                if (!string.IsNullOrEmpty(infos))
                {
                    infos += Environment.NewLine;
                }
                infos += $"  name: '{setup.GetName()}' - module: '{setup.GetModuleName()}' - order: {setup.GetSortOrder()}";
            }
        }
        return infos;
    }

    private IList<IDemoTestDataSetup> GetAllAvailableOrderedSetups(DemoTestStatusType demoTestType)
    {
        return SharedConfigSortableHelper.GetItemsInExecutionOrder<IDemoTestDataSetup>(
            _demoTestDataSetups.Where(x =>
                      (x.DemoTestStatusType == demoTestType || x.DemoTestStatusType == DemoTestStatusType.DemoAndTest) &&
                      (((IConfigSortableExtended)x).GetStartMode() != ConfigStartModeType.None &&
                       ((IConfigSortableExtended)x).GetStartMode() != ConfigStartModeType.Inactive)
                  )
                 .ToList()
           ).ToList();
    }
}
