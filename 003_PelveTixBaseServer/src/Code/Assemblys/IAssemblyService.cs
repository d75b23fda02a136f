/*
 * Exposes the server assemblies and their directories, and the executing module's assembly,
 * directory and name.
 */
using System.Reflection;

namespace PelveTix.Base.Server.Code.Assemblys;

public interface IAssemblyService
{
    IEnumerable<Assembly> GetServerAssemblys();
    IEnumerable<string> GetServerAssemblyDirectories();
    string GetExecutingModuleAssemblyDirectory();
    Assembly GetExecutingModuleAssembly();
    string GetExecutingModuleName();
}
