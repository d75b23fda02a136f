/*
 * Holds base fields shared by entity models: friendly, user and external user ids, source type,
 * sync time and custom field values. The custom field list starts empty.
 */
using PelveTix.Shared.Core.Models.CustomField;

namespace PelveTix.Shared.Core.Models;

public class SharedBaseEntityModel
{
    public SharedBaseEntityModel()
    {
        this.CustomFieldValues = new List<AddCustomFieldValueModel>();
    }

    public string? FriendlyId { get; set; }
    public string UserId { get; set; }
    public string ExternalUserId { get; set; }
    public string SourceType { get; set; }
    public DateTime SyncDateUtc { get; set; }
    public List<AddCustomFieldValueModel> CustomFieldValues { get; set; }
}
