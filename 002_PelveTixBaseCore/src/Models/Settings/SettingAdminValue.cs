/*
 * One setting value at a level with up to two entity identifiers, plus JSON, timestamp and default
 * flag.
 */
using System;

namespace PelveTix.Base.Core.Models.Settings;

public class SettingAdminValue
{
    public string Id { get; set; }
    public string Level { get; set; }
    public string EntityId { get; set; }
    public string EntityId2 { get; set; }
    public string Json { get; set; }
    public string OriginalJson { get; set; }
    public DateTime ModifiedUtc { get; set; }
    public bool IsDefault { get; set; }
}
