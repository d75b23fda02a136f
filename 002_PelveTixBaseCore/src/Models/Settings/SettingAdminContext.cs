/*
 * Groups the module, user and tenant identifiers that scope settings admin work.
 */
namespace PelveTix.Base.Core.Models.Settings;

public class SettingAdminContext
{
    public string Module { get; set; }
    public string UserId { get; set; }
    public string TenantId { get; set; }
}
