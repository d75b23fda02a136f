/*
 * A custom field setting group whose GetCustomFieldsSettings returns a new empty list, so
 * UseAssistant is not part of that list.
 */
using System.Collections.Generic;

namespace PelveTix.Shared.Core.Definitions.CustomFieldDefinitions.BaseClasses;

public class AIBaseClass: ISharedCustomFieldBaseClass
{
    public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
    {
        return new List<SharedCustomFieldSetting>();
    }

    /// <summary>
    /// A shared static bool setting with default false and example true, marked additional.
    /// </summary>
    public static SharedCustomFieldSetting UseAssistant = new SharedCustomFieldSetting
    {
        Key = "CustomFieldSetting-UseAssistant",
        HtmlId = "UseAssistant",
        DisplayName = "Use assistant",
        Description = "Use ai assistant",
        ExampleValue = true,
        DefaultValue = false,
        Type = typeof(bool),
        IsAdditional = true
    };
}
