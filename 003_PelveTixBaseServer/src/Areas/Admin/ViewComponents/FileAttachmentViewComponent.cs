/*
 * Renders the file attachment panel for a normal admin page. Explicit listType or groupType
 * arguments win over the defaults Default and Cards. When the caller passes none of listType,
 * groupType and displayTooltipSettings, and a request context exists, the highest-order
 * FileStorageAttachmentComponentSettings value for the tenant in the active-tenant cookie replaces
 * those values. FileAttachmentWebAppService then builds the model, and the shared FileAttachment
 * template renders it.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileAttachment;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Models.FileAttachment;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.ViewComponents;

public class FileAttachmentViewComponent : ViewComponent
{
    private FileAttachmentWebAppService _fileAttachmentWebAppService;
    private IHttpContextAccessor _httpContextAccessor;
    private ISettingEntityService _settingEntityService;

    public FileAttachmentViewComponent(FileAttachmentWebAppService fileAttachmentWebAppService, IHttpContextAccessor httpContextAccessor, ISettingEntityService settingEntityService, Auth.Contract.SharedInterfaces.IAuthContractJsonConverter jsonConverter)
    {
        _fileAttachmentWebAppService = fileAttachmentWebAppService;
        _httpContextAccessor = httpContextAccessor;
        _settingEntityService = settingEntityService;
    }

    public IViewComponentResult Invoke(string entityId, string customFieldEntityId,
                                        FileAttachmentListTypeEnum? listType = null,
                                        FileAttachmentGroupTypeEnum? groupType = null,
                                        DisplayTooltipSettings displayTooltipSettings = null,
                                        bool activateFileFilters = false)
    {
        var httpContext = _httpContextAccessor.HttpContext;

        // These fallbacks stand when neither the caller nor a stored setting supplies a value.
        FileAttachmentListTypeEnum listTypeLocal = FileAttachmentListTypeEnum.Default;
        FileAttachmentGroupTypeEnum groupTypeLocal = FileAttachmentGroupTypeEnum.Cards;
        if (listType.HasValue)
        {
            listTypeLocal = listType.Value;
        }

        if (groupType.HasValue)
        {
            groupTypeLocal = groupType.Value;
        }

        // Example: Invoke("e1", null) with every optional argument left out consults the stored
        // setting. Invoke("e1", null, groupType: Tiles) skips the lookup and keeps listType
        // Default. activateFileFilters is not part of this test, so a caller's true is still
        // replaced when a stored setting is found.
        if (httpContext is not null && listType == null && groupType == null && displayTooltipSettings == null)
        {
            string tenantId = HttpContextCookieExtension.GetActiveTenantIdCookie(httpContext);
            // The tenant id read from the cookie is the only scope passed to the lookup.
            var task = _settingEntityService.GetSettingValuesHigestOrder(SharedSettingsDefinition.Feature.FileStorageAttachmentComponentSettings.Key, new List<string>() { tenantId });
            // Blocks synchronously on the async lookup, because Invoke is not async.
            var settings = task.GetAwaiter().GetResult();
            if (settings != null && settings.Any())
            {
                // Only the first returned entry is used.
                var setting = settings.First();
                if (setting != null)
                {
                    FileAttachmentComponentSettings componentSettings = null;
                    // Data may arrive as the typed object or as a string to deserialize. Any other
                    // type leaves componentSettings null, and the defaults stand.
                    if (setting.Data is FileAttachmentComponentSettings)
                    {
                        componentSettings = setting.Data as FileAttachmentComponentSettings;
                    }
                    else if (setting.Data is string)
                    {
                        componentSettings = SharedInstanceHelper.DeserializeObject<FileAttachmentComponentSettings>(setting.Data as string);
                    }

                    if (componentSettings is not null)
                    {
                        // A found setting replaces all four values together, even when its
                        // DisplayTooltipSettings is null.
                        listTypeLocal = componentSettings.ListType;
                        groupTypeLocal = componentSettings.GroupType;
                        displayTooltipSettings = componentSettings.DisplayTooltipSettings;
                        activateFileFilters = componentSettings.ActivateFileFilters;
                    }
                }
            }
        }

        // The hide flags, tenant override, token and cached options are not passed here, so
        // CreateModel uses its own defaults for them.
        FileAttachmentViewModel viewModel = _fileAttachmentWebAppService.CreateModel(entityId, customFieldEntityId, listTypeLocal, groupTypeLocal,
                                                                                    activateFileFilters: activateFileFilters,
                                                                                    httpContext: httpContext, 
                                                                                    displayTooltipSettings: displayTooltipSettings);

        return View("~/Areas/Admin/Views/Shared/Components/FileAttachment/Default.cshtml", viewModel);
    }
}
