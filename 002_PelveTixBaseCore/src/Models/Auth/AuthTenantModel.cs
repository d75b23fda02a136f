/*
 * A plain data holder for a tenant: its id, name, and UTC creation and modification times.
 */
namespace PelveTix.Base.Core.Models.Auth;

public class AuthTenantModel
{
  public string TenantId { get; set; }
  public string Name { get; set; }
  public DateTime CreatedUtc { get; set; }
  public DateTime ModifiedUtc { get; set; }
}
