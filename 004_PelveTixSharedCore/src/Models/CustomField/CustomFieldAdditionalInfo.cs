/*
 * Wraps a list of custom field relations, which the constructor starts empty rather than null.
 */
namespace PelveTix.Shared.Core.Models.CustomField;

public class CustomFieldAdditionalInfo
{
    public CustomFieldAdditionalInfo()
    {
        Relations = new List<CustomFieldRelationModel>();
    }

    public List<CustomFieldRelationModel> Relations { get; set; }
}
