using System.Reflection;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server.Code.Assemblys;

/// <summary>
/// The server assemblies the modules' startup instructions added to the configuration items
/// container. The executing module is the one added last, since a module's instructions run
/// after those of the modules it builds on.
/// </summary>
public class AssemblyService : IAssemblyService
{
    private readonly ConfigurationItemsContainer _configurationItemsContainer;

    public AssemblyService(ConfigurationItemsContainer configurationItemsContainer)
    {
        _configurationItemsContainer = configurationItemsContainer;
    }

    public IEnumerable<Assembly> GetServerAssemblys()
    {
        return _configurationItemsContainer.ServerAssemblies;
    }

    public IEnumerable<string> GetServerAssemblyDirectories()
    {
        return GetServerAssemblys()
            .Select(x => Path.GetDirectoryName(x.Location))
            .Where(x => !string.IsNullOrEmpty(x))
            .Distinct()
            .ToList()!;
    }

    public string GetExecutingModuleAssemblyDirectory()
    {
        return Path.GetDirectoryName(GetExecutingModuleAssembly().Location)!;
    }

    public Assembly GetExecutingModuleAssembly()
    {
        return _configurationItemsContainer.ServerAssemblies.LastOrDefault() ?? typeof(AssemblyService).Assembly;
    }

    /// <summary>
    /// The module name the program started with (SettingsHelper.Init).
    /// </summary>
    public string GetExecutingModuleName()
    {
        return SettingsHelper.GetModuleName();
    }
}
