/*
 * Pairs a module name with its settings object, which is held untyped as object.
 */
namespace PelveTix.Shared.Core.Configuration
{

    public interface IModuleAppSettings
    {
        string Name { get; set; }
        object Settings { get; set; }
    }
}
