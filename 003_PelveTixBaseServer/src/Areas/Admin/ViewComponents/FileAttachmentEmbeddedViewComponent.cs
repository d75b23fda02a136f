/*
 * Renders the file attachment panel for embedded callers. The settings object goes through
 * AuthEmbeddedUserManager.Validate before any model is built. A failed check ends the request with
 * a 403 and the validator's error text. Otherwise FileAttachmentWebAppService builds the model
 * from the settings, using the tenant id and token they carry, with caching on. The result renders
 * through the same shared template that FileAttachmentViewComponent uses.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileAttachment;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Authorization;
using PelveTix.Shared.Core.Models.FileAttachment;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Areas.Admin.ViewComponents;

public class FileAttachmentEmbeddedViewComponent : ViewComponent
{
    private FileAttachmentWebAppService _fileAttachmentWebAppService;
    private IHttpContextAccessor _httpContextAccessor;

    private AuthEmbeddedUserManager _authEmbeddedUserManager;

    public FileAttachmentEmbeddedViewComponent(FileAttachmentWebAppService fileAttachmentWebAppService, IHttpContextAccessor httpContextAccessor, ISettingEntityService settingEntityService, Auth.Contract.SharedInterfaces.IAuthContractJsonConverter jsonConverter, AuthEmbeddedUserManager authEmbeddedUserManager)
    {
        _fileAttachmentWebAppService = fileAttachmentWebAppService;
        _httpContextAccessor = httpContextAccessor;
        _authEmbeddedUserManager = authEmbeddedUserManager;
    }

    public IViewComponentResult Invoke(FileAttachmentComponentEmbeddedSettings fileAttachmentSettings)
    {
        var httpContext = _httpContextAccessor.HttpContext;

        // Validation must come first, because the settings carry the tenant override and token
        // that CreateModel trusts below.
        var verifyResult = _authEmbeddedUserManager.Validate(fileAttachmentSettings, null);
        if (!verifyResult.Success)
        {
            // The status code is set on the current response and the content result still returns
            // normally, so the page receives "Unauthorized! " followed by the validator's error
            // instead of the panel.
            this.HttpContext.Response.StatusCode = 403;
            return this.Content("Unauthorized! " + verifyResult.Error);
        }

        // Unlike the non-embedded component, every display flag comes straight from the settings
        // and nothing is read from stored tenant settings.
        FileAttachmentViewModel viewModel = _fileAttachmentWebAppService.CreateModel(fileAttachmentSettings.EntityId, fileAttachmentSettings.CustomFieldEntityId,
                                                                                        fileAttachmentSettings.ListType,
                                                                                        fileAttachmentSettings.GroupType,
                                                                                        fileAttachmentSettings.HidePreviewImageInfo,
                                                                                        fileAttachmentSettings.HideFileUsages,
                                                                                        fileAttachmentSettings.ActivateFileFilters,
                                                                                        httpContext: httpContext,
                                                                                        overrideTenantId: fileAttachmentSettings.TenantId, cached: true,
                                                                                        token: fileAttachmentSettings.Token);

        // The absolute view path lets both attachment components share one template regardless of
        // component name.
        return View("~/Areas/Admin/Views/Shared/Components/FileAttachment/Default.cshtml", viewModel);
    }
}
