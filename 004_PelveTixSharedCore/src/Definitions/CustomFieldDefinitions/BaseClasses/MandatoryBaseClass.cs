/*
 * Defines the base custom field settings as shared static SharedCustomFieldSetting instances.
 * GetCustomFieldsSettings returns five of them: Title, Tab, Category, SortOrder and FieldKey. The
 * four Test settings are declared here but are not in that list, so a caller gets them only by
 * referring to the fields directly. Each setting pairs a Key prefixed with CustomFieldSetting-
 * with a matching HtmlId, and its boxed example and default values match the declared Type.
 */
using System.Collections.Generic;

namespace PelveTix.Shared.Core.Definitions.CustomFieldDefinitions.BaseClasses;

public class MandatoryBaseClass : ISharedCustomFieldBaseClass
{
    public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
    {
        // Callers receive the settings in this order. Each call builds a new list, but the
        // elements are the shared static instances, so editing one changes it for every caller.
        return new List<SharedCustomFieldSetting>
        {
            Title,
            Tab,
            Category,
            SortOrder,
            FieldKey
        };
    }
    
    /// <summary>
    /// Title and Tab are mandatory strings, empty by default and not marked additional.
    /// </summary>
    public static SharedCustomFieldSetting Title = new SharedCustomFieldSetting
    {
        Key = "CustomFieldSetting-Title",
        HtmlId = "Title",
        DisplayName = "Title of the custom field",
        Description = "Title of the custom field description",
        ExampleValue = "Title",
        DefaultValue = string.Empty,
        Type = typeof(string),
        IsMandatory = true
    };
    
    public static SharedCustomFieldSetting Tab = new SharedCustomFieldSetting
    {
        Key = "CustomFieldSetting-TabName",
        HtmlId = "TabName",
        DisplayName = "Tab name",
        Description = "Tab name description",
        ExampleValue = "Custom Fields",
        DefaultValue = string.Empty,
        Type = typeof(string),
        IsMandatory = true
    };
    
     /// <summary>
     /// Category is the only one of the five returned settings that does not set IsMandatory.
     /// </summary>
     public static SharedCustomFieldSetting Category = new SharedCustomFieldSetting
    {
        Key = "CustomFieldSetting-CategoryName",
        HtmlId = "CategoryName",
        DisplayName = "Category name",
        Description = "Category name description",
        ExampleValue = "My Category",
        DefaultValue = string.Empty,
        Type = typeof(string)        
    };
     
    /// <summary>
    /// The M suffix boxes 0.1 as a decimal rather than a double, so both values match Type
    /// typeof(decimal).
    /// </summary>
    public static SharedCustomFieldSetting SortOrder = new SharedCustomFieldSetting
    {
        Key = "CustomFieldSetting-SortOrder",
        HtmlId = "SortOrder",
        DisplayName = "Sort order",
        Description = "Sort order description",
        ExampleValue = 0.1M,
        DefaultValue = 0.1M,
        Type = typeof(decimal),
        IsAdditional = true,
        IsMandatory = true
    };
    
    /// <summary>
    /// Like SortOrder, FieldKey is both mandatory and additional.
    /// </summary>
    public static SharedCustomFieldSetting FieldKey = new SharedCustomFieldSetting
    {
        Key = "CustomFieldSetting-FieldKey",
        HtmlId = "FieldKey",
        DisplayName = "Field key",
        Description = "Field key",
        ExampleValue = "FieldKeyValue",
        DefaultValue = string.Empty,
        Type = typeof(string),
        IsAdditional = true,
        IsMandatory = true
    };
    
    /// <summary>
    /// The Test settings cover one setting per type: string, int, decimal and bool. Each is
    /// additional and has its own example and default.
    /// </summary>
    public static SharedCustomFieldSetting TestStringProperty = new SharedCustomFieldSetting
    {
        Key = "CustomFieldSetting-TestStringProperty",
        HtmlId = "TestStringProperty",
        DisplayName = "Test string property",
        Description = "Test string property description",
        ExampleValue = "Title",
        DefaultValue = string.Empty,
        Type = typeof(string),
        IsAdditional = true
    };
    
    /// <summary>
    /// The literals 6 and 3 box as int, matching Type typeof(int).
    /// </summary>
    public static SharedCustomFieldSetting TestIntProperty = new SharedCustomFieldSetting
    {
        Key = "CustomFieldSetting-TestIntProperty",
        HtmlId = "TestIntProperty",
        DisplayName = "Test int property",
        Description = "Test int property description",
        ExampleValue = 6,
        DefaultValue = 3,
        Type = typeof(int),
        IsAdditional = true
    };
    
    /// <summary>
    /// The M suffix keeps 34.7 and 1.2 as decimals to match Type.
    /// </summary>
    public static SharedCustomFieldSetting TestDecimalProperty = new SharedCustomFieldSetting
    {
        Key = "CustomFieldSetting-TestDecimalProperty",
        HtmlId = "TestDecimalProperty",
        DisplayName = "Test decimal property",
        Description = "Test decimal property description",
        ExampleValue = 34.7M,
        DefaultValue = 1.2M,
        Type = typeof(decimal),
        IsAdditional = true
    };
    
    public static SharedCustomFieldSetting TestBooleanProperty = new SharedCustomFieldSetting
    {
        Key = "CustomFieldSetting-TestBooleanProperty",
        HtmlId = "TestBooleanProperty",
        DisplayName = "Test boolean property",
        Description = "Test boolean property description",
        ExampleValue = true,
        DefaultValue = false,
        Type = typeof(bool),
        IsAdditional = true
    };
}
