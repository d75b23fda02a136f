/*
 * Backs admin pages that manage allowed tenants and sign-in sync custom fields, and pages that
 * show the merged configuration and bundle paths. Lists are projected straight from storage into
 * list items. Tenant add and edit, and custom field add and delete, go through their services,
 * while the custom field description edit writes storage directly. Add methods check for a
 * duplicate id before calling a service. The async custom field methods run the synchronous ones
 * and wrap the result in a completed task.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Models;
using PelveTix.Base.Core.Services;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.SystemConfigurations;
using PelveTix.Base.Server.Code.Bundler;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.SharedImplementations.AuthContract;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

/// <summary>
/// Admin operations for allowed tenants, sign-in sync custom fields, merged settings and bundle
/// locations. Add and edit report errors as a list of error keys, and an empty list means success.
/// The editors' reads are untracked: a page keeps this service and its context while saves go
/// through other contexts, so a tracked read would return the values first loaded.
/// </summary>
public class SystemConfigurationWebAppService
{
    private readonly IStorage _storage;
    private readonly IAllowedTenantService _allowedTenantService;
    private readonly AuthSyncCustomFieldService _authSyncCustomFieldService;
    private readonly IEnvironmentHandler _environmentHandler;
    private readonly IConfiguration _configuration;
    /// <summary>
    /// One entry per registered module. GetMergedAppSettings turns each entry into a JSON string
    /// keyed by its Name.
    /// </summary>
    private readonly IEnumerable<IModuleAppSettings> _moduleAppSettings;
    private readonly BundlerService _bundlerService;

    public SystemConfigurationWebAppService(
        IStorage storage,
        IAllowedTenantService allowedTenantService,
        AuthSyncCustomFieldService authSyncCustomFieldService,
        IEnvironmentHandler environmentHandler,
        IConfiguration configuration,
        IEnumerable<IModuleAppSettings> moduleAppSettings,
        BundlerService bundlerService
    )
    {
        _storage = storage;
        _allowedTenantService = allowedTenantService;
        _authSyncCustomFieldService = authSyncCustomFieldService;
        _environmentHandler = environmentHandler;
        _configuration = configuration;
        _moduleAppSettings = moduleAppSettings;
        _bundlerService = bundlerService;
    }

    /// <summary>
    /// Builds a single query (projection, optional sort by description, then paging) that runs only
    /// at ToList. A skip or take of zero or less turns that step off. For example, skip 20 and take
    /// 10 return rows 21 to 30 of the sorted order. Default leaves the order to storage.
    /// </summary>
    public ServerResponse<List<AllowedTenantListItem>> GetAllowedTenantsList(
        int skip = 0,
        int take = 0,
        SortType sort = SortType.Default
    )
    {
        var allowedTenant = _storage.AllowedTenants.Select(
            x =>
                new AllowedTenantListItem
                {
                    TenantId = x.TenantId,
                    Description = x.Description,
                    IsActive = x.IsActive,
                    DemoTestStatusString = x.DemoTestStatus.ToString(),
                    DemoTestCronSchedulingExpression = x.DemoTestCronSchedulingExpression,
                    DemoTestInjectAtStartup = x.DemoTestInjectAtStartup,
                }
        );

        switch (sort)
        {
            case SortType.Ascending:
                allowedTenant = allowedTenant.OrderBy(x => x.Description);
                break;
            case SortType.Descending:
                allowedTenant = allowedTenant.OrderByDescending(x => x.Description);
                break;
            case SortType.Default:
                break;
        }

        // Skip is applied before Take, so take counts rows after the skipped ones. Reversing them
        // would skip inside the first page instead.
        if (skip > 0)
        {
            allowedTenant = allowedTenant.Skip(skip);
        }

        if (take > 0)
        {
            allowedTenant = allowedTenant.Take(take);
        }

        return new ServerResponse<List<AllowedTenantListItem>> { Data = allowedTenant.ToList() };
    }

    /// <summary>
    /// Passes on the tenant service's result unchanged.
    /// </summary>
    public bool DeleteAllowedTenant(string tenantId)
    {
        var serviceStatus = _allowedTenantService.Delete(tenantId);

        return serviceStatus;
    }

    public List<string> AddAllowedTenant(AddOrEditAllowedTenantViewModel model)
    {
        try
        {
            // The duplicate check runs before the service is called. An existing id returns
            // AllowedTenantIdAlreadyExists without touching the service.
            var exist = _storage.AllowedTenants.Any(x => x.TenantId == model.TenantId);

            if (exist)
            {
                return [ErrorKeys.AllowedTenantIdAlreadyExists];
            }

            // The view model's flat demo-test fields are nested into a DemoTestInfo object for the
            // service.
            var serviceStatus = _allowedTenantService.Add(
                new()
                {
                    TenantId = model.TenantId,
                    Description = model.Description,
                    IsActive = model.IsActive,
                    DemoTestInfo = new()
                    {
                        Status = model.DemoTestStatus,
                        CronSchedulingExpression = model.DemoTestCronSchedulingExpression,
                        InjectAtStartup = model.DemoTestInjectAtStartup,
                    },
                }
            );

            if (!serviceStatus.StatusOk)
            {
                // A failed service status is reported through its internal messages, not through
                // error keys.
                return serviceStatus.InternalErrorMessages;
            }

            return [];
        }
        catch (CustomValidationException ex)
        {
            // Only validation failures become error keys. Any other exception propagates to the
            // caller.
            return ex.ErrorKeys;
        }
    }

    /// <summary>
    /// There is no duplicate check here. OldTenantId carries the id that GetAllowedTenantViewModel
    /// loaded, alongside a TenantId the user may have changed.
    /// </summary>
    public List<string> EditAllowedTenant(AddOrEditAllowedTenantViewModel model)
    {
        try
        {
            var serviceStatus = _allowedTenantService.Edit(
                new()
                {
                    TenantId = model.TenantId,
                    Description = model.Description,
                    IsActive = model.IsActive,
                    OldTenantId = model.OldTenantId,
                    DemoTestInfo = new()
                    {
                        Status = model.DemoTestStatus,
                        CronSchedulingExpression = model.DemoTestCronSchedulingExpression,
                        InjectAtStartup = model.DemoTestInjectAtStartup,
                    },
                }
            );

            if (!serviceStatus.StatusOk)
            {
                return serviceStatus.InternalErrorMessages;
            }

            return [];
        }
        catch (CustomValidationException ex)
        {
            return ex.ErrorKeys;
        }
    }

    public AddOrEditAllowedTenantViewModel GetAllowedTenantViewModel(string tenantId)
    {
        // Untracked read. If the id is unknown, the method returns an empty view model rather than
        // null.
        var allowedTenant = _storage.AllowedTenants.AsNoTracking().FirstOrDefault(x => x.TenantId == tenantId);

        if (allowedTenant != null)
        {
            return new AddOrEditAllowedTenantViewModel
            {
                TenantId = allowedTenant.TenantId,
                Description = allowedTenant.Description,
                IsActive = allowedTenant.IsActive,
                OldTenantId = allowedTenant.TenantId,
                DemoTestStatus = allowedTenant.DemoTestStatus,
                DemoTestCronSchedulingExpression = allowedTenant.DemoTestCronSchedulingExpression,
                DemoTestInjectAtStartup = allowedTenant.DemoTestInjectAtStartup ?? false,
            };
        }

        return new AddOrEditAllowedTenantViewModel();
    }

    public List<CustomFieldToSyncListItem> GetCustomFieldsToSyncList()
    {
        // Every sync custom field is returned, unsorted and unpaged.
        var allowedTenant = _storage
            .AuthSyncCustomFields
            .Select(x => new CustomFieldToSyncListItem
            {
                CustomFieldId = x.CustomFieldId,
                Description = x.Description,
            })
            .ToList();

        return allowedTenant;
    }

    public bool DeleteAuthSyncCustomField(string customFieldId)
    {
        var serviceStatus = _authSyncCustomFieldService.Delete(customFieldId);

        return serviceStatus;
    }

    public List<string> AddAuthSyncCustomField(AddAuthSyncCustomFieldViewModel model)
    {
        try
        {
            // An existing id returns AuthSyncCustomFieldIdAlreadyExists before the service is
            // called.
            var exist = _storage.AuthSyncCustomFields.Any(x => x.CustomFieldId == model.CustomFieldId);

            if (exist)
            {
                return [ErrorKeys.AuthSyncCustomFieldIdAlreadyExists];
            }

            // Add's result is not inspected. Success is reported whenever it returns without
            // throwing a CustomValidationException.
            _authSyncCustomFieldService.Add(
                new AddAuthSyncCustomFieldModel
                {
                    CustomFieldId = model.CustomFieldId,
                    Description = model.Description,
                }
            );

            return [];
        }
        catch (CustomValidationException ex)
        {
            return ex.ErrorKeys;
        }
    }

    public Task<List<CustomFieldToSyncListItem>> GetCustomFieldsToSyncListAsync()
    {
        // The query runs on the calling thread before the completed task is returned. No
        // asynchronous I/O takes place.
        return Task.FromResult(GetCustomFieldsToSyncList());
    }

    /// <summary>
    /// Null when no sync custom field has this id.
    /// </summary>
    public Task<AddAuthSyncCustomFieldViewModel?> GetAuthSyncCustomFieldViewModelAsync(string customFieldId)
    {
        // Untracked read, matching the other editor reads.
        var customField = _storage.AuthSyncCustomFields.AsNoTracking().FirstOrDefault(x => x.CustomFieldId == customFieldId);

        return Task.FromResult(customField == null
            ? null
            : new AddAuthSyncCustomFieldViewModel
            {
                CustomFieldId = customField.CustomFieldId,
                Description = customField.Description,
            });
    }

    public Task<List<string>> AddAuthSyncCustomFieldAsync(AddAuthSyncCustomFieldViewModel model)
    {
        return Task.FromResult(AddAuthSyncCustomField(model));
    }

    /// <summary>
    /// The id stays; only the description changes, and it is required as on add.
    /// </summary>
    public Task<List<string>> EditAuthSyncCustomFieldAsync(AddAuthSyncCustomFieldViewModel model)
    {
        // A null or empty description is rejected before any query runs.
        if (string.IsNullOrEmpty(model.Description))
        {
            return Task.FromResult(new List<string> { ErrorKeys.AuthSyncCustomFieldDescriptionRequired });
        }

        // This read is tracked on purpose. Setting Description on the tracked entity is what lets
        // SaveChanges write it, and an untracked entity would be ignored by SaveChanges.
        var customField = _storage.AuthSyncCustomFields.FirstOrDefault(x => x.CustomFieldId == model.CustomFieldId);
        if (customField == null)
        {
            // An unknown id yields a readable message rather than an error key.
            return Task.FromResult(new List<string> { $"Custom field '{model.CustomFieldId}' was not found." });
        }

        customField.Description = model.Description;
        _storage.SaveChanges();

        return Task.FromResult(new List<string>());
    }

    public Task<bool> DeleteAuthSyncCustomFieldAsync(string customFieldId)
    {
        return Task.FromResult(DeleteAuthSyncCustomField(customFieldId));
    }

    /// <summary>
    /// Gathers environment mode, override flag and name, the configuration file paths, each
    /// module's settings as JSON and the default connection string. showSecret is only copied to
    /// the view model. Nothing here hides values, so the connection string is read whichever way it
    /// is set.
    /// </summary>
    public MergedAppSettingsViewModel GetMergedAppSettings(bool showSecret)
    {
        var environmentMode = SettingsHelper.GetEnvironmentMode();
        var isOverrideEnvironmentEnabled = SettingsHelper.GetEnvironmentIsOverwritten();
        var environmentName = SettingsHelper.GetEnvironmentName();
        var appSettingsPaths = _environmentHandler.GetAppSettingsPaths();
        var appSettingsPathsList = new List<MergedAppSettingsFile>();
        foreach (var appSettings in appSettingsPaths)
        {
            // Each path entry's key becomes the file name and its value the path.
            appSettingsPathsList.Add(new() { FileName = appSettings.Key, Path = appSettings.Value });
        }

        var appModuleSettings = new Dictionary<string, string>();
        // Guards against a null module collection. With no modules, the dictionary stays empty.
        if (_moduleAppSettings != null)
        {
            foreach (var moduleAppSetting in _moduleAppSettings) {

                // A new converter is created for each module.
                var jsonConverter = AuthContractJsonConverterFactory.Create();

                var json = jsonConverter.SerializeObject(moduleAppSetting.Settings);

                // Dictionary.Add throws if two modules share the same Name, so names must be
                // unique across modules.
                appModuleSettings.Add(moduleAppSetting.Name, json);
            }
        }

        // Reads ConnectionStrings:DefaultConnection from configuration, which is null if the entry
        // is absent.
        var defaultConnectionString = _configuration.GetConnectionString("DefaultConnection");

        var result = new MergedAppSettingsViewModel
        {
            EnvironmentMode = environmentMode,
            IsOverrideEnvironmentEnabled = isOverrideEnvironmentEnabled,
            EnvironmentName = environmentName,
            AppSettingsPaths = appSettingsPathsList,
            ShowSecret = showSecret,
            AppSettingsStrings = appModuleSettings,
            DefaultConnectionString = defaultConnectionString,
        };

        return result;
    }

    public BundleInfoViewModel GetBundleInfo()
    {
        // Copies three values from the bundler service: the staging-or-production flag, the
        // executing path and the bundles path.
        var result = new BundleInfoViewModel
        {
            IsStagingOrProduction = _bundlerService.IsStagingOrProduction(),
            ExecutingPath = _bundlerService.GetExecutingPath(),
            ExecutingBundlesPath = _bundlerService.GetExecutingBundlesPath(),
        };

        return result;
    }
}
