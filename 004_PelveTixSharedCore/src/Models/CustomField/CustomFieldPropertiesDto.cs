/*
 * Carries a custom field's properties with its data and field type kept as strings, plus a
 * dictionary of extra properties that starts empty. The typed DataType and FieldType properties
 * parse those strings again on every read.
 */
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Shared.Core.Models.CustomField;

public class CustomFieldPropertiesDto
{
    public CustomFieldPropertiesDto()
    {
        AdditionalProperties = new Dictionary<string, object?>();
    }
    public string FieldTypeString { get; set; }
    public string DataTypeString { get; set; }
    /// <summary>
    /// Null for a null or empty string; otherwise int.Parse and a cast, so "3" gives the member
    /// with value 3. A non-numeric string throws FormatException, and a number with no matching
    /// member is still cast without error.
    /// </summary>
    public CustomFieldDataType? DataType 
    {
        get
        {
            if (string.IsNullOrEmpty(DataTypeString))
            {
                return null;
            }
            return (CustomFieldDataType)int.Parse(DataTypeString);
        }
    }

    /// <summary>
    /// Same parsing as DataType, applied to FieldTypeString.
    /// </summary>
    public CustomFieldType? FieldType
    {
        get
        {
            if (string.IsNullOrEmpty(FieldTypeString))
            {
                return null;
            }
            return (CustomFieldType)int.Parse(FieldTypeString);
        }
    }
    public string CustomFieldId { get; set; }
    public string CustomFieldEntityId { get; set; }
    public string Title { get; set; }
    public string? TabName { get; set; }
    public string? CategoryName { get; set; }
    public bool IsPersonal { get; set; }
    public bool IsReadOnly { get; set; }
    public bool IsEncrypted { get; set; }
    public string? OptionFields { get; set; }
    public string? OptionValues { get; set; }

    public Dictionary<string, object?> AdditionalProperties { get; set; }
}
