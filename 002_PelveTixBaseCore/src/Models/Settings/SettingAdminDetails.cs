/*
 * Pairs a setting definition with database and memory value lists, each starting empty.
 */
using System.Collections.Generic;

namespace PelveTix.Base.Core.Models.Settings;

public class SettingAdminDetails
{
    public SettingAdminDefinition Definition { get; set; }
    public List<SettingAdminValue> Database { get; set; } = new();
    public List<SettingAdminValue> Memory { get; set; } = new();
}
