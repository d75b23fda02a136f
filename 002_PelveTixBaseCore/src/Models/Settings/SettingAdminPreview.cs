/*
 * Holds JSON, an error message, and matching values and translations, both lists starting empty.
 */
using System.Collections.Generic;

namespace PelveTix.Base.Core.Models.Settings;

public class SettingAdminPreview
{
    public string Json { get; set; }
    public string Error { get; set; }
    public List<SettingAdminValue> Matches { get; set; } = [];
    public List<SettingAdminTranslation> Translations { get; set; } = [];
}
