/*
 * Pairs a shared setting definition with the default value to use for it and a flag that marks it
 * to be added directly to memory.
 */
using PelveTix.Shared.Core.Definitions;

namespace PelveTix.Shared.Core.Services
{
    public class SharedSettingWithDefaultValue
    {
        public SharedSetting SharedSetting { get; set; }
        public object DefaultValue { get; set; }
        public bool AddDirectlyToMemory { get; set; }
    }
}
