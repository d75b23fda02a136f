namespace PelveTix.Base.Core.Models.Auth;

/// <summary>
/// A user as the auth sync brings it in, with the tenants, groups, roles and custom field values
/// it holds.
/// </summary>
public class AddUpdateAuthUserModel
{
  public string UserId { get; set; }
  public string DisplayName { get; set; }
  public string FirstName { get; set; }
  public string LastName { get; set; }
  public string Email { get; set; }
  public string OtherEmail { get; set; }
  public string MainPhone { get; set; }
  public string WorkPhone { get; set; }
  public DateTime ModifiedUtc { get; set; }
  public DateTime? DeletedUtc { get; set; }
  public List<AuthTenantModel> Tenants { get; set; } = new();
  public List<AuthGroupModel> Groups { get; set; } = new();
  public List<AuthRoleModel> Roles { get; set; } = new();
  public List<AuthCustomFieldValueModel> CustomFieldValues { get; set; } = new();
}
