/*
 * Keeps setting context definitions in a process-wide cache keyed by setting name. Callers
 * register a definition with TryAdd, check for it with Exist, read it with Get or GetAll, and drop
 * it with Remove or Clear. The dictionary is static, so every instance of the manager reads and
 * writes the same entries.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Shared.Core.Models.Settings;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Shared.Server.Services.ContextSettings
{
    public class ContextSettingListManager : IContextSettingListManager
    {
        /// <summary>
        /// Static, so a definition added through one manager instance is visible to all others;
        /// ConcurrentDictionary lets several threads add and read at once.
        /// </summary>
        static ConcurrentDictionary<string, SettingEntityContextDefinition> _cachedSettingList = new ConcurrentDictionary<string, SettingEntityContextDefinition>();

        public void Clear()
        {
            _cachedSettingList.Clear();
        }

        public bool Exist(string settingName)
        {
            return _cachedSettingList.ContainsKey(settingName);
        }

        public bool TryAdd(string settingName, SettingEntityContextDefinition settingsDefinition)
        {
            // Returns false and keeps the existing definition when the name is already cached.
            return _cachedSettingList.TryAdd(settingName, settingsDefinition);
        }

        public SettingEntityContextDefinition Get(string settingName)
        {
            // Null or empty names return null instead of reaching the dictionary lookup.
            if (string.IsNullOrEmpty(settingName))
            {
                return null;
            }

            if (Exist(settingName))
            {
                return _cachedSettingList[settingName];
            }

            return null;
        }

        /// <summary>
        /// Both branches copy the values into a new list, so callers get a snapshot that later adds
        /// or removes do not change.
        /// </summary>
        public IEnumerable<SettingEntityContextDefinition> GetAll(bool? addedDirectlyInMemory = null)
        {
            if (addedDirectlyInMemory == null)
            {
                return _cachedSettingList.Select(x => x.Value).ToList();
            }
            
            // A filter of true returns only definitions flagged AddedDirectlyInMemory, false only
            // the others.
            return _cachedSettingList.Where(x => x.Value.AddedDirectlyInMemory == addedDirectlyInMemory).Select(x => x.Value).ToList();
        }

        public bool Remove(string settingName)
        {
            // Returns false when the name was not cached.
            return _cachedSettingList.Remove(settingName, out _);
        }
    }
}
