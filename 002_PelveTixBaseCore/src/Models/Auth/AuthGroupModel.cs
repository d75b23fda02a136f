/*
 * A plain data holder for a tenant's group: its id, name, tenant, and UTC creation and
 * modification times.
 */
namespace PelveTix.Base.Core.Models.Auth;

public class AuthGroupModel
{
  public string GroupId { get; set; }
  public string Name { get; set; }
  public string TenantId { get; set; }
  public DateTime CreatedUtc { get; set; }
  public DateTime ModifiedUtc { get; set; }
}
