/*
 * Creates the settings validation parameter from a user and a tenant. The default overload reuses
 * that method, then sets ModuleName on the object it returns.
 */
using System.Security.Claims;
using PelveTix.Shared.Core.Models.Settings;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public interface ISettingDataTypeValidateParamFactory
{
    SettingDataTypeValidateParam Create(ClaimsPrincipal user, string tenantId);

    SettingDataTypeValidateParam Create(ClaimsPrincipal user, string tenantId, string moduleName)
    {
        var param = Create(user, tenantId);
        param.ModuleName = moduleName;
        return param;
    }
}
