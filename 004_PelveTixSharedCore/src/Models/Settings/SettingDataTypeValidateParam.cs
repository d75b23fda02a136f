using PelveTix.Auth.Contract.Models;

namespace PelveTix.Shared.Core.Models.Settings;

/// <summary>
/// Claims starts empty so validators can search it without a null check.
/// </summary>
public class SettingDataTypeValidateParam
{
    public SettingDataTypeValidateParam()
    {
        Claims = new List<AuthClaimModel>();
    }

    public string TenantId { get; set; }
    public string UserId { get; set; }
    public List<AuthClaimModel> Claims { get; set; }
    /// <summary>
    /// The module whose settings are asked for (the executing module's name).
    /// </summary>
    public string ModuleName { get; set; }
}
