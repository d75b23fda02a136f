using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.SharedInterfaces;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.ConfigInfo;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.SharedImplementations.AuthContract;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

/// <summary>
/// Shows the components, roles, policies and applications of the auth configuration. The running
/// application's config comes from the definition master; other applications come from the
/// configs the importer saved (ConfigInfoSaveData), held once per process until cleared.
/// </summary>
public class ConfigInfoWebAppService : IConfigInfoWebAppService
{
    /// <summary>
    /// Static, so every instance of the service in the process shares one lock and one cached list.
    /// </summary>
    private static readonly object _syncRoot = new();
    /// <summary>
    /// Null means not loaded. The first GetApplications call fills it from storage, and
    /// ClearConfigInfoApplications resets it. A config saved later stays invisible until the list
    /// is cleared.
    /// </summary>
    private static List<ApplicationConfig>? _applications;

    private readonly IStorage _storage;
    private readonly IAppConfigDefinitionMaster _appConfigDefinitionMaster;
    private readonly IAuthorizationService _authorizationService;
    private readonly IAuthContractJsonConverter _jsonConverter;

    public ConfigInfoWebAppService(IStorage storage, IAppConfigDefinitionMaster appConfigDefinitionMaster, IAuthorizationService authorizationService)
    {
        _storage = storage;
        _appConfigDefinitionMaster = appConfigDefinitionMaster;
        _authorizationService = authorizationService;
        // Created here per instance rather than injected.
        _jsonConverter = AuthContractJsonConverterFactory.Create();
    }

    public void ClearConfigInfoApplications()
    {
        lock (_syncRoot)
        {
            // The next GetApplications call reloads from storage.
            _applications = null;
        }
    }

    public ApplicationConfig GetApplicationConfigFromStorage(string appId)
    {
        // Reads storage directly, not the cached list, so a newly saved config shows even before
        // the list is cleared. If no entry matches or its JSON is empty, the result is null.
        var saveData = _storage.ConfigInfoSaveData.FirstOrDefault(x =>
            x.ConfigInfoType == ConfigInfoType.ApplicationConfig && x.ExternalId == appId);

        return string.IsNullOrEmpty(saveData?.JsonData)
            ? null
            : _jsonConverter.DeserializeObject<ApplicationConfig>(saveData.JsonData);
    }

    public ConfigInfoApplicationsViewModel GetApplicationConfigsFromCacheAndStorage()
    {
        // ToList copies the cached list, so the view model cannot change it. Only saved configs
        // appear here. The running application is included only if it was also saved.
        return new ConfigInfoApplicationsViewModel { Applications = GetApplications().ToList() };
    }

    public ConfigInfoComponentListViewModel GetComponents(string applicationId, HttpContext? context = null)
    {
        // An unknown id does not throw. It gives an empty list and a null ApplicationName.
        var application = GetApplication(applicationId);

        return new ConfigInfoComponentListViewModel
        {
            ApplicationId = applicationId,
            ApplicationName = application?.Name,
            Components = application == null ? new List<ConfigInfoComponentViewModel>() : GetComponentsFromConfig(application),
            ShowDevInfo = context != null && ShowDevInfo(context),
        };
    }

    /// <summary>
    /// Roles are tied to components by name, not id, so components with the same name get the same
    /// roles. Order is SortOrder first, then Name.
    /// </summary>
    public List<ConfigInfoComponentViewModel> GetComponentsFromConfig(ApplicationConfig applicationConfig)
    {
        var roles = applicationConfig.Roles ?? new List<RoleConfig>();

        return (applicationConfig.ComponentConfigs ?? new List<ComponentConfig>())
            .OrderBy(x => x.SortOrder)
            .ThenBy(x => x.Name)
            .Select(x => new ConfigInfoComponentViewModel
            {
                ComponentId = x.ComponentId,
                Name = x.Name,
                Description = x.Description,
                ModuleName = x.ModuleName,
                SortOrder = x.SortOrder,
                RoleNames = roles.Where(role => role.ComponentConfig?.Name == x.Name).Select(role => role.Name).ToList(),
            })
            .ToList();
    }

    public ConfigInfoPolicyListViewModel GetPolicies(string applicationId, HttpContext? context = null, string? roleName = null)
    {
        var application = GetApplication(applicationId);
        var policies = application == null ? new List<ConfigInfoPolicyViewModel>() : GetPoliciesFromConfig(application);

        if (!string.IsNullOrEmpty(roleName))
        {
            // The role name must match exactly, including case, in either list.
            policies = policies.Where(x => x.AllowedRoleNames.Contains(roleName) || x.RequiredRoleNames.Contains(roleName)).ToList();
        }

        return new ConfigInfoPolicyListViewModel
        {
            ApplicationId = applicationId,
            ApplicationName = application?.Name,
            RoleName = roleName,
            Policies = policies,
            ShowDevInfo = context != null && ShowDevInfo(context),
        };
    }

    public List<ConfigInfoPolicyViewModel> GetPoliciesFromConfig(ApplicationConfig applicationConfig)
    {
        return (applicationConfig.Policies ?? new List<PolicyConfig>())
            .OrderBy(x => x.Name)
            .Select(x =>
            {
                // The single RequiredClaim and the RequiredClaims list both count; only role
                // claims name roles.
                var roleClaims = GetClaims(x).Where(claim => claim.ClaimType == Identity_JwtClaimTypes.Role).ToList();
                // Distinct lists a role once even when several role claims of the policy name it.
                return new ConfigInfoPolicyViewModel
                {
                    Name = x.Name,
                    Description = x.Description,
                    AllowedRoleNames = roleClaims.SelectMany(claim => claim.AllowedValues ?? new List<string>()).Distinct().ToList(),
                    RequiredRoleNames = roleClaims.SelectMany(claim => claim.RequiredValues ?? new List<string>()).Distinct().ToList(),
                };
            })
            .ToList();
    }

    public ConfigInfoRoleListViewModel GetRoles(string applicationId, HttpContext? context = null, string? componentId = null, string? roleName = null)
    {
        var application = GetApplication(applicationId);
        var roles = application == null ? new List<ConfigInfoRoleViewModel>() : GetRolesFromConfig(application);

        if (!string.IsNullOrEmpty(componentId))
        {
            // Roles name their component by name, so the id is looked up among the components.
            var componentName = application?.ComponentConfigs?.FirstOrDefault(x => x.ComponentId == componentId)?.Name;
            // An unknown componentId gives a null name. The null check then keeps roles without a
            // component from matching, so the list is empty.
            roles = roles.Where(x => x.ComponentName != null && x.ComponentName == componentName).ToList();
        }

        if (!string.IsNullOrEmpty(roleName))
        {
            roles = roles.Where(x => x.Name == roleName).ToList();
        }

        return new ConfigInfoRoleListViewModel
        {
            ApplicationId = applicationId,
            ApplicationName = application?.Name,
            ComponentId = componentId,
            RoleName = roleName,
            Roles = roles,
            ShowDevInfo = context != null && ShowDevInfo(context),
        };
    }

    public List<ConfigInfoRoleViewModel> GetRolesFromConfig(ApplicationConfig applicationConfig)
    {
        // Computed once and shared by all roles, instead of once per role.
        var policies = GetPoliciesFromConfig(applicationConfig);

        return (applicationConfig.Roles ?? new List<RoleConfig>())
            .OrderBy(x => x.Name)
            .Select(x => new ConfigInfoRoleViewModel
            {
                RoleId = x.RoleId,
                Name = x.Name,
                Description = x.Description,
                ComponentName = x.ComponentConfig?.Name,
                PolicyNames = policies
                    .Where(policy => policy.AllowedRoleNames.Contains(x.Name) || policy.RequiredRoleNames.Contains(x.Name))
                    .Select(policy => policy.Name)
                    .ToList(),
            })
            .ToList();
    }

    /// <summary>
    /// Developer details are for users that pass the Developer policy (SystemAdmin passes it too).
    /// </summary>
    public bool ShowDevInfo(HttpContext httpContext)
    {
        // A null context or an anonymous user never sees developer details.
        var user = httpContext?.User;
        if (user?.Identity?.IsAuthenticated != true)
        {
            return false;
        }

        // Waits synchronously for the authorization result.
        return _authorizationService.AuthorizeAsync(user, SharedAppConfigDefinition.PolicyName_Developer).GetAwaiter().GetResult().Succeeded;
    }

    /// <summary>
    /// The running application is read from its definitions; any other from the saved configs.
    /// </summary>
    private ApplicationConfig? GetApplication(string applicationId)
    {
        // The running application wins over a saved config with the same id.
        var current = _appConfigDefinitionMaster.GetApplication();
        if (current != null && current.ApplicationId == applicationId)
        {
            return current;
        }

        return GetApplications().FirstOrDefault(x => x.ApplicationId == applicationId);
    }

    private IReadOnlyList<ApplicationConfig> GetApplications()
    {
        lock (_syncRoot)
        {
            // Everything up to ToList runs as the storage query. Filtering empty JSON and
            // deserializing run in memory afterwards. Configs that deserialize to null are
            // dropped. The order is the saved Name, and callers get the same list instance until
            // it is cleared.
            _applications ??= _storage.ConfigInfoSaveData
                .Where(x => x.ConfigInfoType == ConfigInfoType.ApplicationConfig)
                .OrderBy(x => x.Name)
                .Select(x => x.JsonData)
                .ToList()
                .Where(json => !string.IsNullOrEmpty(json))
                .Select(json => _jsonConverter.DeserializeObject<ApplicationConfig>(json))
                .Where(x => x != null)
                .ToList();

            return _applications;
        }
    }

    private static IEnumerable<PolicyClaimConfig> GetClaims(PolicyConfig policy)
    {
        // The single RequiredClaim comes first, then the list in its own order. Null entries are
        // skipped.
        if (policy.RequiredClaim != null)
        {
            yield return policy.RequiredClaim;
        }

        foreach (var claim in policy.RequiredClaims ?? new List<PolicyClaimConfig>())
        {
            if (claim != null)
            {
                yield return claim;
            }
        }
    }
}
