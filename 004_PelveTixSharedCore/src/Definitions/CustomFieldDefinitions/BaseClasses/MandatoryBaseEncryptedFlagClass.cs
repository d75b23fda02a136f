/*
 * A custom field setting group with one bool setting, false by default, that flags a field as
 * encrypted. GetCustomFieldsSettings returns a new list holding the shared static Encryped
 * instance.
 */
using System.Collections.Generic;

namespace PelveTix.Shared.Core.Definitions.CustomFieldDefinitions.BaseClasses;

public class MandatoryBaseEncryptedFlagClass : ISharedCustomFieldBaseClass
{
    public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
    {
        return new List<SharedCustomFieldSetting>
        {
            Encryped
        };
    }
    
    public static SharedCustomFieldSetting Encryped = new SharedCustomFieldSetting
    {
        Key = "CustomFieldSetting-IsEncryped",
        HtmlId = "IsEncryped",
        DisplayName = "Encrypted",
        Description = "Encrypted description",
        ExampleValue = true,
        DefaultValue = false,
        Type = typeof(bool)
    };

}
