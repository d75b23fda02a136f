/*
 * Builds the parameter object for setting lookups and validation from a user, a tenant and an
 * optional module name. A null user becomes an empty anonymous principal and a null tenant becomes
 * an empty string. Every claim is copied into an AuthClaimModel.
 */
using PelveTix.Shared.Core.Models.Settings;
using PelveTix.Shared.Server.Helpers;
using Microsoft.Extensions.Configuration;
using System.Security.Claims;
using PelveTix.Auth.Contract.Models;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public sealed class SettingDataTypeValidateParamFactory
   : ISettingDataTypeValidateParamFactory
{
    public SettingDataTypeValidateParam Create(
        ClaimsPrincipal user,
        string tenantId)
    {
        // The two-argument form leaves ModuleName null.
        return Create(user, tenantId, null);
    }

    public SettingDataTypeValidateParam Create(
        ClaimsPrincipal user,
        string tenantId,
        string? moduleName)
    {
        user ??= new ClaimsPrincipal(new ClaimsIdentity());
        return new SettingDataTypeValidateParam
        {
            ModuleName = moduleName,
            UserId = user.UserId(),
            TenantId = tenantId ?? string.Empty,
            Claims = [.. user.Claims.Select(claim => new AuthClaimModel
            {
                Type = claim.Type,
                Value = claim.Value,
                Issuer = claim.Issuer,
                ValueType = claim.ValueType
            })]
        };
    }
}
