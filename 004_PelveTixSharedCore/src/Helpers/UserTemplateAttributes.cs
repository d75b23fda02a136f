/*
 * Optional roles, custom field values, tenants and claims, bundled for a single CreateTemplateUser
 * call.
 */
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Types;
using PelveTix.Shared.Core.Models.Auth.InMemory;

namespace PelveTix.Shared.Core.Helpers;

public class UserTemplateAttributes
{
  /// <summary>
  /// Every list starts empty rather than null, so CreateTemplateUser adds nothing for sections the
  /// caller leaves unfilled.
  /// </summary>
  public UserTemplateAttributes()
  {
    Roles = new List<AddUpdateAuthInMemoryRoleModel>();
    CustomFields = new List<AuthSharedUserCustomFieldWithStringValueModel>();
    TenantIds = new List<AuthTenantModel>();
    Claims = new List<AddUpdateAuthInMemoryClaimModel>();
  }

  public List<AddUpdateAuthInMemoryRoleModel> Roles { get; set; }

  public List<AuthSharedUserCustomFieldWithStringValueModel> CustomFields { get; set; }

  public List<AuthTenantModel> TenantIds { get; set; }

  public List<AddUpdateAuthInMemoryClaimModel> Claims { get; set; }
}
