/*
 * Represents a test value as carried in migration JSON. Setting TestValueId also sets the
 * inherited CustomFieldEntityId, so custom field values are keyed by the test value's id.
 */
using PelveTix.Shared.Core.Models.TenantMigration;

public class TenantMigrationTestValueModel : TenantMigrationCustomFieldValuesEntityModel
{
    private string _id;

    public string TestValueId
    {
        // Only _id is returned, so setting CustomFieldEntityId directly does not change
        // TestValueId.
        get => _id;
        set
        {
            _id = value;
            CustomFieldEntityId = value;
        }
    }

    public string Name { get; set; }
    public string ShortName { get; set; }
    public string Description { get; set; }
    public DateTime CreatedUtc { get; set; }
    public DateTime ModifiedUtc { get; set; }
}
