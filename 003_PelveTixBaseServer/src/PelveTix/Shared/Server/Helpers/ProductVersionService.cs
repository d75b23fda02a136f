/*
 * Works out the base, auth contract and module version numbers once and caches them in a static
 * field shared by all instances. For each part it looks up, by simple name, the version that the
 * executing module assembly was compiled against. Only the base part falls back to the loaded
 * assembly's own version when no matching reference is found. Versions are reported as
 * major.minor.build.
 */
using System;
using System.Linq;
using System.Reflection;
using PelveTix.Base.Server.Code.Assemblys;
using PelveTix.Base.Core.Data;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Services;

namespace PelveTix.Shared.Server.Helpers;

public class ProductVersionService
{
    private IAssemblyService _assemblyService;
    /// <summary>
    /// Static, so the first GetVersion call on any instance fixes the result for the whole process,
    /// whatever IAssemblyService later instances hold.
    /// </summary>
    private static ProductVersion? _productVersion;

    public ProductVersionService(IAssemblyService assemblyService)
    {
        _assemblyService = assemblyService;
    }

    public ProductVersion GetVersion()
    {
        if (_productVersion == null)
        {
            _productVersion = new ProductVersion();

            var executingAssembly = _assemblyService.GetExecutingModuleAssembly();

            var referencedAssemblies = executingAssembly.GetReferencedAssemblies();

            // The base assembly is found through the type IStorage, and its simple name is then
            // compared against the references.
            var baseContractAssembly = Assembly.GetAssembly(typeof(IStorage))!;
            var baseCoreName = baseContractAssembly.GetName().Name;

            var baseCoreReference = referencedAssemblies.FirstOrDefault(x => x.Name!.Equals(baseCoreName));
            if (baseCoreReference != null)
            {
                _productVersion.BaseVersion = GetVersionAsString(baseCoreReference.Version!);
            }
            else
            {
                _productVersion.BaseVersion = GetVersionAsString(baseContractAssembly.GetName().Version!);
            }

            var baseAuthContractAssembly = Assembly.GetAssembly(typeof(AuthorizationConstants))!;

            var authContractName = baseAuthContractAssembly.GetName().Name;

            var authContractReference = referencedAssemblies.FirstOrDefault(x => x.Name!.Equals(authContractName));
            if (authContractReference != null)
            {
                _productVersion.AuthContractVersion = GetVersionAsString(authContractReference.Version!);
            }

            // The core assembly is looked up under the server assembly's name with ".Server"
            // replaced by ".Core", for example Sample.Server becomes Sample.Core. Replace changes
            // every occurrence. With no match, ModuleVersion keeps its default.
            var moduleAssemblyName = executingAssembly.GetName().Name!.Replace(".Server", ".Core");

            var authContractModuleReference = referencedAssemblies.FirstOrDefault(x => x.Name!.Equals(moduleAssemblyName));
            if (authContractModuleReference != null)
            {
                _productVersion.ModuleVersion = GetVersionAsString(authContractModuleReference.Version!);
            }
        }

        return _productVersion;
    }

    public static string GetVersionAsString(Version version)
    {
        return version.Major + "." + version.Minor + "." + version.Build;
    }
}
