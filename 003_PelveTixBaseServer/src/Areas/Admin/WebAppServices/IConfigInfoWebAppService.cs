/*
 * Declares application configuration lookups for the admin config info pages. It reads one config
 * from storage or all configs from cache and storage together. Components, policies and roles each
 * come two ways: keyed by application id with optional HTTP context and filters, or read straight
 * from a given ApplicationConfig. It can also clear applications and decide whether to show dev
 * info for a request.
 */
using Microsoft.AspNetCore.Http;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.ConfigInfo;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public interface IConfigInfoWebAppService
{
    void ClearConfigInfoApplications();
    ApplicationConfig GetApplicationConfigFromStorage(string appId);
    ConfigInfoApplicationsViewModel GetApplicationConfigsFromCacheAndStorage();
    ConfigInfoComponentListViewModel GetComponents(string applicationId, HttpContext? context = null);
    List<ConfigInfoComponentViewModel> GetComponentsFromConfig(ApplicationConfig applicationConfig);
    ConfigInfoPolicyListViewModel GetPolicies(string applicationId, HttpContext? context = null, string? roleName = null);
    List<ConfigInfoPolicyViewModel> GetPoliciesFromConfig(ApplicationConfig applicationConfig);
    ConfigInfoRoleListViewModel GetRoles(string applicationId, HttpContext? context = null, string? componentId = null, string? roleName = null);
    List<ConfigInfoRoleViewModel> GetRolesFromConfig(ApplicationConfig applicationConfig);
    bool ShowDevInfo(HttpContext httpContext);
}
