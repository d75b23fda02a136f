using PelveTix.Shared.Core.Configuration;

namespace PelveTix.Shared.Server.Configuration
{
    /// <summary>
    /// Base module settings, this needs to be implemented in the ModuleAppSettings.Settings list
    /// The Name property must match the one inside ModuleAppSettings
    /// </summary>
    public class BaseModuleAppSettings : IModuleAppSettings
    {
        /// <summary>
        /// Name must match the module's entry. Settings holds that module's own settings object.
        /// </summary>
        public string Name { get; set; }
        public object Settings { get; set; }
    }

    /// <summary>
    /// Off unless enabled. ExpireTimeInSeconds is in seconds, so 300 is five minutes.
    /// </summary>
    public class AuthCacheSettings
    {
        public bool Enabled { get; set; }
        public int ExpireTimeInSeconds { get; set; }
        public bool CacheDebugLog { get; set; }
    }
}
