/*
 * Input for adding a setting value: the definition and value ids, one or two entity ids and the
 * data.
 */
namespace PelveTix.Shared.Core.Models.Settings
{
    public class SettingEntityValueAddModel
    {
        public string SettingEntityDefinitionId { get; set; }
        public string SettingEntityValueId { get; set; }
        public string EntityId { get; set; }
        public object Data { get; set; }
        public string EntityId2 { get; set; }
    }
}
