/*
 * A custom field setting group of two bool flags, both false by default: whether a field holds
 * personal information and whether it is read only. GetCustomFieldsSettings returns them in that
 * order, as shared static instances in a new list.
 */
using System.Collections.Generic;

namespace PelveTix.Shared.Core.Definitions.CustomFieldDefinitions.BaseClasses;

public class MandatoryBaseFlagClass : ISharedCustomFieldBaseClass
{
    public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
    {
        return new List<SharedCustomFieldSetting>
        {
            PersonalInformation,
            ReadOnly
        };
    }
    
    public static SharedCustomFieldSetting PersonalInformation = new SharedCustomFieldSetting
    {
        Key = "CustomFieldSetting-IsPersonal",
        HtmlId = "IsPersonal",
        DisplayName = "Field contains personal information",
        Description = "Field contains personal information description",
        ExampleValue = true,
        DefaultValue = false,
        Type = typeof(bool)
    };
    
    /// <summary>
    /// Neither flag sets IsMandatory or IsAdditional.
    /// </summary>
    public static SharedCustomFieldSetting ReadOnly = new SharedCustomFieldSetting
    {
        Key = "CustomFieldSetting-IsReadOnly",
        HtmlId = "IsReadOnly",
        DisplayName = "Read only",
        Description = "Read only",
        ExampleValue = true,
        DefaultValue = false,
        Type = typeof(bool)
    };
}
