/*
 * Keeps setting definitions keyed by setting name. TryAdd reports whether the name was added, and
 * entries can be looked up, checked, removed or cleared. GetAll lists every entry, optionally
 * filtered by whether it was added directly in memory.
 */
using System.Collections.Generic;
using PelveTix.Shared.Core.Models.Settings;

namespace PelveTix.Shared.Core.Services
{
    public interface IContextSettingListManager
    {
        void Clear();
        bool Exist(string settingName);
        bool TryAdd(string settingName, SettingEntityContextDefinition settingsDefinition);
        SettingEntityContextDefinition Get(string settingName);
        IEnumerable<SettingEntityContextDefinition> GetAll(bool? addedDirectlyInMemory = null);

        bool Remove(string settingName);
    }
}
