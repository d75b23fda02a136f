/*
 * Carries one setting value, addressed by setting name and up to two entity ids, together with the
 * action to perform on it.
 */
using PelveTix.Shared.Core.Definitions;

namespace PelveTix.Shared.Core.Services
{
    public class SharedSettingWithValue
    {
        public SharedSettingWithValue()
        {
            // A new instance defaults to the Add action, so callers that only fill in name, ids
            // and value request an add.
            ActionType = SharedSettingActionType.Add;
        }

        public string SettingName { get; set; }
        public string EntityId { get; set; }
        public object Value { get; set; }
        public string EntityId2 { get; set; }
        public SharedSettingActionType ActionType { get; set; }
    }
}
