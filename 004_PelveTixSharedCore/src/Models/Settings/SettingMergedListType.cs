/*
 * Where a merged setting list comes from. MemoryAndDb equals Memory plus Db in number, though the
 * enum carries no Flags attribute.
 */
namespace PelveTix.Shared.Core.Models.Settings
{
    public enum SettingMergedListType
    {
        None = 0,
        Memory = 1,
        Db = 2,
        MemoryAndDb = 3
    }
}
