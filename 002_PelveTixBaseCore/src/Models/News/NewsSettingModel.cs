/*
 * Plain data for one tenant's setting: its ids, name, description, start tick, active flag, sort
 * order, and a client name and security key.
 */
namespace PelveTix.Base.Core.Models.News;

public class NewsSettingModel
{
  public string TenantId { get; set; }
  public string SettingId { get; set; }
  public string Name { get; set; }
  public string Description { get; set; }
  public long StartTick { get; set; }
  public bool IsActive { get; set; }
  public double SortOrder { get; set; }
  public string ClientName { get; set; }
  public string ClientSecurityKey { get; set; }
}
