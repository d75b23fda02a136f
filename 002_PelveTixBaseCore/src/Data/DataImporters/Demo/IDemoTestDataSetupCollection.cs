using PelveTix.Shared.Core.Data.Demo;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Core.Data.DataImporters.Demo;

/// <summary>
/// Defines the contract for a collection of demo test data setups and provides methods to retrieve and manage them.
/// </summary>
public interface IDemoTestDataSetupCollection
{
    /// <summary>
    /// Gets an ordered list of demo test data setups based on the specified demo test type.
    /// </summary>
    /// <param name="demoTestType">The type of demo test to get ordered setups for.</param>
    /// <returns>An ordered list of demo test data setups.</returns>
    IList<IDemoTestDataSetup> GetOrderedSetups(DemoTestStatusType demoTestType);

    /// <summary>
    /// Gets a list of available demo test data setups based on the specified demo test type and setup class names.
    /// </summary>
    /// <param name="demoTestType">The type of demo test to get available setups for.</param>
    /// <param name="setupClassNames">The list of setup class names to filter by.</param>
    /// <returns>A list of available demo test data setups.</returns>
    IList<IDemoTestDataSetup> GetAvailableSetupsFromNames(DemoTestStatusType demoTestType, List<string> setupClassNames);

    /// <summary>
    /// Gets a string containing information about the specified demo test data setups.
    /// </summary>
    /// <param name="setups">The list of demo test data setups to get information for.</param>
    /// <returns>A string containing information about the specified demo test data setups.</returns>
    string GetSetupInfos(IList<IDemoTestDataSetup> setups);
}
