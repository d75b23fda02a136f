/*
 * Edit input for one setting value, defaulting to level SDT_TENANT and an empty JSON object.
 */
namespace PelveTix.Base.Core.Models.Settings;

public class SettingAdminEdit
{
    public string Id { get; set; }
    public string Level { get; set; } = "SDT_TENANT";
    public string EntityId { get; set; }
    public string EntityId2 { get; set; }
    public string Json { get; set; } = "{}";
    public string OriginalJson { get; set; }
    public System.DateTime OriginalModifiedUtc { get; set; }
}
