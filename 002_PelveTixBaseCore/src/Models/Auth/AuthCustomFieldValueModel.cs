/*
 * A plain data holder that pairs a custom field id with its value for one tenant.
 */
namespace PelveTix.Base.Core.Models.Auth;

public class AuthCustomFieldValueModel
{
  public string CustomFieldId { get; set; }
  public string Value { get; set; }
  public string TenantId { get; set; }
}
