/*
 * Three states for custom field properties: none, add or update.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.CustomField;

public enum CustomFieldPropertiesStatus
{
    None,
    Add,
    Update
}
