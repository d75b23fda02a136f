/*
 * Groups custom fields with their values for one entity and custom field entity, plus relation
 * info; the constructor sets the list and AdditionalInfo so neither starts null.
 */
namespace PelveTix.Shared.Core.Models.CustomField;

public class CustomFieldModel
{
    public CustomFieldModel()
    {
        CustomFieldWithValues = new List<CustomFieldWithValueModel>();
        AdditionalInfo = new CustomFieldAdditionalInfo();
    }
    public string? CustomFieldEntityId { get; set; }
    public List<CustomFieldWithValueModel> CustomFieldWithValues { get; set; }
    public string? EntityId { get; set; }
    public CustomFieldAdditionalInfo AdditionalInfo { get; set; }
}
