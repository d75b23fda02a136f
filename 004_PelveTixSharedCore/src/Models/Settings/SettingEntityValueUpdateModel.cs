/*
 * Input for updating a setting value: the definition id, setting name, one or two entity ids and
 * the new data.
 */
namespace PelveTix.Shared.Core.Models.Settings;

public class SettingEntityValueUpdateModel
{
    public string SettingEntityDefinitionId { get; set; }
    public string SettingName { get; set; }
    public string EntityId { get; set; }
    public object Data { get; set; }
    public string EntityId2 { get; set; }
}
