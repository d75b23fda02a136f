/*
 * A custom field setting group for dropdown fields. It is made of two string settings, one for
 * option display texts and one for option values; both use the tags-input CSS class and are empty
 * by default.
 */
using System.Collections.Generic;

namespace PelveTix.Shared.Core.Definitions.CustomFieldDefinitions.BaseClasses;

public class DropdownBaseClass : ISharedCustomFieldBaseClass
{
    public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
    {
        // Each call builds a new list, but it holds the same static instances, so changing a
        // setting's properties affects every caller.
        return new List<SharedCustomFieldSetting>
        {
            FieldOptions,
            FieldValues
        };
    }
    
    public static SharedCustomFieldSetting FieldOptions = new SharedCustomFieldSetting
    {
        Key = "CustomFieldSetting-OptionFields",
        HtmlId = "OptionFields",
        DisplayName = "Field display text",
        Description = "Field options description",
        ExampleValue = "UK;SE;DE",
        DefaultValue = string.Empty,
        Type = typeof(string),
        CustomCssClass = "tags-input"        
    };
    
        
    /// <summary>
    /// The example "0;1;2" uses the same ';'-separated form as the FieldOptions example.
    /// </summary>
    public static SharedCustomFieldSetting FieldValues = new SharedCustomFieldSetting
    {
        Key = "CustomFieldSetting-OptionValues",
        HtmlId = "OptionValues",
        DisplayName = "Field values",
        Description = "Field values description",
        ExampleValue = "0;1;2",
        DefaultValue = string.Empty,
        Type = typeof(string),
        CustomCssClass = "tags-input" 
    };
}
