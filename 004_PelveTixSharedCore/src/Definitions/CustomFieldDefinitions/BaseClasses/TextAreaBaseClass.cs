/*
 * A custom field setting group for text areas. NumberOfRows is an additional int setting with
 * example 6 and default 3 rows in edit mode. GetCustomFieldsSettings returns an empty list, so
 * NumberOfRows is not part of that list.
 */
using System.Collections.Generic;

namespace PelveTix.Shared.Core.Definitions.CustomFieldDefinitions.BaseClasses;

public class TextAreaBaseClass: ISharedCustomFieldBaseClass
{
    public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
    {
        return new List<SharedCustomFieldSetting>();
    }
    
    public static SharedCustomFieldSetting NumberOfRows = new SharedCustomFieldSetting
    {
        Key = "CustomFieldSetting-NumberOfRows",
        HtmlId = "NumberOfRows",
        DisplayName = "Number of rows",
        Description = "Number of rows the area will cover in edit mode",
        ExampleValue = 6,
        DefaultValue = 3,
        Type = typeof(int),
        IsAdditional = true
    };
}
