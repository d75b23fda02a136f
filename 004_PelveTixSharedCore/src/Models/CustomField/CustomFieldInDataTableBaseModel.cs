/*
 * Holds a list of custom fields with string values, which the constructor starts empty rather than
 * null.
 */
namespace PelveTix.Shared.Core.Models.CustomField;

public class CustomFieldInDataTableBaseModel
{
    public CustomFieldInDataTableBaseModel()
    {
        CustomFieldWithValues = new List<CustomFieldWithStringValueModel>();
    }

    public List<CustomFieldWithStringValueModel> CustomFieldWithValues { get; set; }
}
