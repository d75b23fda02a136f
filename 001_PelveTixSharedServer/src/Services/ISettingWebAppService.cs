/*
 * Web-facing reads of settings: all merged definitions, optionally limited to one module, and the
 * merged values of one setting for a request.
 */
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Settings;

namespace PelveTix.Shared.Server.Services
{
    public interface ISettingWebAppService
    {
        ServerResponse<List<SettingMergedListDefinitionModel>> GetAllMergedDefinitions(string moduleName = null);

        ServerResponse<List<SettingMergedListValueModel>> GetMergedValues(HttpContext httpContext, string settingName);
    }
}
