/*
 * Serves the admin area's file storage pages and JSON endpoints, scoped to the tenant read from
 * the active tenant cookie. The page actions build view models through the web app service and
 * render them. Uploads either stream the raw multipart body into that service or go through the
 * controller helper. Most delete endpoints check their inputs and the tenant, call the service,
 * and return {success}; if the call throws, they log it and return BadRequest. Preview and
 * download actions read through the fetch service, and a private converter turns tooltip settings
 * from JSON strings into objects for the entity preview and the attachment component.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using PelveTix.Base.Server.Areas.Admin.Code.ControllerHelpers;
using PelveTix.Base.Server.Areas.Admin.Interfaces;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileStorage;
using PelveTix.Shared.Core.Models.FileAttachment;
using PelveTix.Shared.Server.Helpers;
using Newtonsoft.Json;
using PelveTix.Shared.Core.Types;
using PelveTix.Base.Core.Services.FileStorage;
using PelveTix.Base.Core.Models.FileStorage;

namespace PelveTix.Base.Server.Areas.Admin.Controllers
{
    /// <summary>
    /// The Authorize attribute applies to every action, so each endpoint needs an authenticated
    /// user; the Area attribute routes the controller under Admin.
    /// </summary>
    [Area("Admin")]
    [Microsoft.AspNetCore.Authorization.Authorize]
    public class FileStorageController : Controller
    {
        /// <summary>
        /// These dependencies are set once in the constructor and shared by every request this
        /// controller instance handles.
        /// </summary>
        private IFileStorageWebAppService _fileStorageWebAppService;
        private IFileStorageFetchWebAppService _fileStorageFetchWebAppService;
        private ILogger<FileStorageController> _logger;
        private FileStorageControllerHelper _fileStorageControllerHelper;
        /// <summary>
        /// Used only by GetFileAsync to decide between inline display and a download.
        /// </summary>
        private readonly FileStorageHandler _fileStorageHandler;

        public FileStorageController(IFileStorageWebAppService fileStorageWebAppService,
            IFileStorageFetchWebAppService fileStorageFetchWebAppService,
            ILogger<FileStorageController> logger,
            FileStorageControllerHelper fileStorageControllerHelper,
            FileStorageHandler fileStorageHandler)
        {
            _fileStorageWebAppService = fileStorageWebAppService;
            _fileStorageFetchWebAppService = fileStorageFetchWebAppService;
            _logger = logger;
            _fileStorageControllerHelper = fileStorageControllerHelper;
            _fileStorageHandler = fileStorageHandler;
        }

        public IActionResult Index()
        {
            string activeTenantId = HttpContext.GetActiveTenantIdCookie();
            // A null summary builds the archive page without any upload result, which separates a
            // plain visit from the post-upload render in SaveFilesAsync.
            var viewModel = _fileStorageWebAppService.BuildArchieveViewModel(activeTenantId, null);

            return View(viewModel);
        }

        public IActionResult DropZone()
        {
            var viewModel = _fileStorageWebAppService.BuildDropzoneViewModel<FileStorageDropzoneViewModel>(this.HttpContext.Request, HttpContext.GetActiveTenantIdCookie());
            viewModel.PreviewEnabled = true;
            viewModel.ExtraRelativePath = "dropzonetest-archieve";
            // The refresh runs after both properties are assigned; calling it earlier would hand
            // it the builder's values instead of these.
            _fileStorageWebAppService.RefreshDropzoneViewModel(viewModel);
            return View(viewModel);
        }

        /// <summary>
        /// Takes no bound model: the raw request body and its content type go to the service,
        /// because the multipart boundary needed to split the body is carried in the content type
        /// header.
        /// </summary>
        [HttpPost]
        [Consumes("multipart/form-data")]
        public async Task<IActionResult> SaveFilesAsync()
        {
            string activeTenantId = HttpContext.GetActiveTenantIdCookie();
            FileStorageUploadSummaryViewModel summaryModel
                = await _fileStorageWebAppService.SaveFilesAsync(this.HttpContext.Request.Body,
                                                        this.Request.ContentType,
                                                        activeTenantId,
                                                        ViewLocalizationHelper.GetManager(typeof(PelveTix.Base.Server.Resources.Areas.Admin.Views.Shared.PartialResources), this.HttpContext));

            // The archive model is rebuilt with the upload summary so the Index view shows the
            // refreshed file list and the outcome together.
            FileStorageViewModel viewModel = _fileStorageWebAppService.BuildArchieveViewModel(activeTenantId, summaryModel);
            // The success text is set only when the error collection is empty; otherwise the
            // messages already in the summary are left for the view.
            if (!viewModel.Summary.Errors.Any())
            {
                viewModel.Summary.FriendlyUserOutput = "Succeeded to upload file!";
            }
            return View("Index", viewModel);
        }

        [HttpPost]
        [Consumes("multipart/form-data")]
        public ActionResult SaveDropZoneFiles(FileStorageDropzoneViewModel model)
        {
            // The helper does the tenant lookup and saving; this action only maps its result to
            // HTTP.
            SaveDropZoneFilesResult saveDropZoneFilesResult = _fileStorageControllerHelper.SaveDropZoneFiles(HttpContext, model);
            if (!saveDropZoneFilesResult.IsValid)
            {
                // A failed result with no message still gets a 400, with a generic text, so the
                // client never receives an empty error body.
                if (String.IsNullOrEmpty(saveDropZoneFilesResult.ErrorMessage))
                {
                    return BadRequest("Unknown Server Error!");
                }
                else
                {
                    return BadRequest(saveDropZoneFilesResult.ErrorMessage);
                }

            }

            // The JSON shape is { requestId, files }; the request id can later be passed to
            // GetRequestPreview or DeleteFilesByRequestId.
            return Json(new { requestId = saveDropZoneFilesResult.RequestId, files = saveDropZoneFilesResult.FileResult });
        }

        [HttpPost]
        public ActionResult DeleteFilesByRequestId(string requestId)
        {

            var success = false;

            try
            {
                // The early returns run inside the try, so only failures from the tenant lookup or
                // the service reach the catch.
                if (string.IsNullOrEmpty(requestId))
                {
                    return BadRequest("requestId is empty!");
                }

                string activeTenantId = HttpContext.GetActiveTenantIdCookie();
                if (string.IsNullOrEmpty(activeTenantId))
                {
                    return BadRequest("tenantId is empty!");
                }


                // The async service call is blocked on with GetAwaiter().GetResult(), which
                // rethrows the original exception rather than an AggregateException, so the catch
                // below logs the real error.
                success = _fileStorageWebAppService.DeleteFilesByRequestIdAsync(
                    activeTenantId,
                    requestId
                    ).ConfigureAwait(false).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                // The full exception goes to the log, while the client receives only this fixed
                // message.
                string errorMessage = "Unexpected error when deleting files by request id!";
                this._logger.LogError(e, errorMessage);
                return BadRequest(errorMessage);
            }

            return Json(new
            {
                success
            });


        }


        [HttpPost]
        public ActionResult DeleteFilesByEntityId(string entityId, string fileTransformationId)
        {

            var success = false;

            try
            {
                if (string.IsNullOrEmpty(entityId))
                {
                    return BadRequest("entityid is empty!");
                }
                if (string.IsNullOrEmpty(fileTransformationId))
                {
                    return BadRequest("fileTransformationId is empty!");
                }

                string activeTenantId = HttpContext.GetActiveTenantIdCookie();
                if (string.IsNullOrEmpty(activeTenantId))
                {
                    return BadRequest("tenantId is empty!");
                }


                // Both the entity id and the transformation id are required, so files are removed
                // only for that entity under that one transformation.
                success = _fileStorageWebAppService.DeleteFilesByEntityAsync(
                    activeTenantId,
                    entityId,
                    fileTransformationId
                    ).ConfigureAwait(false).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                string errorMessage = "Unexpected error when deleting files by entity id and transformation id!";
                this._logger.LogError(e, errorMessage);
                return BadRequest(errorMessage);
            }

            return Json(new
            {
                success
            });


        }

        [HttpPost]
        public ActionResult DeleteFilesByFileItems(string fileItems)
        {

            var success = false;

            try
            {
                if (string.IsNullOrEmpty(fileItems))
                {
                    return BadRequest("file item list is empty!");
                }

                string activeTenantId = HttpContext.GetActiveTenantIdCookie();
                if (string.IsNullOrEmpty(activeTenantId))
                {
                    return BadRequest("tenantId is empty!");
                }

                // String.Split keeps empty entries, so "a,,b" becomes ["a", "", "b"], and the ids
                // are passed as they are, with no trimming or checks.
                List<string> fileItemIdList = fileItems.Split(',').ToList();
                // Only the id list is passed; the tenant check above decides whether the call runs
                // at all.
                success = _fileStorageWebAppService.DeleteFilesByFileItemIdsAsync(
                    fileItemIdList
                    ).ConfigureAwait(false).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                string errorMessage = "Unexpected error when deleting files by file items ids";
                this._logger.LogError(e, errorMessage);
                return BadRequest(errorMessage);
            }

            return Json(new
            {
                success
            });


        }

        /// <summary>
        /// Only an empty path is rejected here; the service call is awaited and its result returned
        /// as { success }.
        /// </summary>
        public async Task<IActionResult> DeleteFileAsync(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return BadRequest("file path is empty!");

            }



            var success = await _fileStorageWebAppService.DeleteFileAsync(filePath);
            return Json(new
            {
                success
            });


        }

        [HttpPost]
        public async Task<IActionResult> DeleteArchieveFilesByFolderUrl(string folderUrl)
        {

            var success = false;

            try
            {
                if (string.IsNullOrEmpty(folderUrl))
                {
                    return BadRequest("folder url is empty!");
                }

                string activeTenantId = HttpContext.GetActiveTenantIdCookie();
                if (string.IsNullOrEmpty(activeTenantId))
                {
                    return BadRequest("tenantId is empty!");
                }


                // This delete awaits the service directly instead of blocking, but keeps the same
                // pattern of logging and returning BadRequest.
                success = await _fileStorageWebAppService.DeleteArchieveFilesByFolderUrlAsync(
                    activeTenantId,
                    folderUrl
                    );
            }
            catch (Exception e)
            {
                string errorMessage = "Unexpected error when deleting files by folder url";
                this._logger.LogError(e, errorMessage);
                return BadRequest(errorMessage);
            }

            return Json(new
            {
                success
            });


        }

        [HttpPost]
        public ActionResult DeleteArchieveFilesByIds(string fileArchieveIds)
        {

            var success = false;

            try
            {
                if (string.IsNullOrEmpty(fileArchieveIds))
                {
                    return BadRequest("file archieve list is empty!");
                }

                string activeTenantId = HttpContext.GetActiveTenantIdCookie();
                if (string.IsNullOrEmpty(activeTenantId))
                {
                    return BadRequest("tenantId is empty!");
                }

                // Split as in DeleteFilesByFileItems: comma-separated, empty segments kept, and no
                // tenant passed to the service.
                List<string> fileArchieveIdList = fileArchieveIds.Split(',').ToList();
                success = _fileStorageWebAppService.DeleteArchieveFilesByIdsAsync(
                    fileArchieveIdList
                    ).ConfigureAwait(false).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                string errorMessage = "Unexpected error when deleting files by file items ids";
                this._logger.LogError(e, errorMessage);
                return BadRequest(errorMessage);
            }

            return Json(new
            {
                success
            });


        }

        [HttpGet]
        public ActionResult GetEntityPreview(string entityId, string fileTransformationId, string tooltipSettings = null)
        {
            if (string.IsNullOrEmpty(entityId))
            {
                return BadRequest("entityid is empty!");
            }
            if (string.IsNullOrEmpty(fileTransformationId))
            {
                return BadRequest("fileTransformationId is empty!");
            }

            string activeTenantId = HttpContext.GetActiveTenantIdCookie();
            if (string.IsNullOrEmpty(activeTenantId))
            {
                return BadRequest("tenantId is empty!");
            }

            // A missing tooltip string yields null settings; malformed JSON yields a default
            // settings object, as handled in ConvertToDisplayTooltipSettings.
            var displayTooltipSettings = ConvertToDisplayTooltipSettings(tooltipSettings);
            // The server address taken from the current request is passed with the tenant, entity
            // and transformation ids, the helper's standard thumbnail width and the tooltip
            // settings.
            string serverAddress = ServerAddressHelper.GetServerAddress(this.Request);
            var entityFiles = _fileStorageFetchWebAppService.GetFilesByEntityId(serverAddress, activeTenantId, entityId, fileTransformationId, FileStorageControllerHelper.StandardThumbWidth, displayTooltipSettings);
            return Json(new
            {
                entityFiles
            });
        }

        [HttpGet]
        public ActionResult GetArchievePreview(string folderUrl)
        {
            if (string.IsNullOrEmpty(folderUrl))
            {
                return BadRequest("folderUrl is empty!");
            }

            string activeTenantId = HttpContext.GetActiveTenantIdCookie();
            if (string.IsNullOrEmpty(activeTenantId))
            {
                return BadRequest("tenantId is empty!");
            }

            string serverAddress = ServerAddressHelper.GetServerAddress(this.Request);
            // The archive lookup receives the server address from the request together with the
            // tenant and folder url.
            var archieveFiles = _fileStorageFetchWebAppService.GetArchieveFilesByFolderUrl(serverAddress, activeTenantId, folderUrl);
            return Json(new
            {
                archieveFiles
            });
        }


        [HttpGet]
        public ActionResult GetRequestPreview(string requestId)
        {
            if (string.IsNullOrEmpty(requestId))
            {
                return BadRequest("requestId is empty!");
            }

            string activeTenantId = HttpContext.GetActiveTenantIdCookie();
            if (string.IsNullOrEmpty(activeTenantId))
            {
                return BadRequest("tenantId is empty!");
            }


            // The lookup takes only the request id; the tenant check above only decides whether it
            // runs.
            var viewModel = _fileStorageFetchWebAppService.GetByRequestId(requestId);
            return Json(new
            {
                viewModel
            });
        }

        [HttpGet]
        public async Task<IActionResult> GetFileAsync(string filePath)
        {

            // NotFound is the result whenever the fetch service returns no data or data without a
            // content stream.
            ActionResult result = NotFound(); ;

            FileStorageData fileContent = await _fileStorageFetchWebAppService.GetFileAsync(filePath);
            if (fileContent != null && fileContent.Content != null)
            {
                // The stream is rewound so File() sends it from the first byte, and its Length
                // supplies Content-Length; both need a seekable stream.
                fileContent.Content.Seek(0, SeekOrigin.Begin);
                this.Response.ContentLength = fileContent.Content.Length;
                bool isImage = _fileStorageHandler.IsInlineMimeType(fileContent.ContentType);
                // For example, a content type the handler reports as inline gives "inline;
                // filename=\"photo.png\"" and the browser shows it, while any other type gives
                // "attachment" and a download.
                string dispositionType = isImage ? "inline" : "attachment";
                // The stored file name is placed between the quotes exactly as returned.
                this.Response.Headers["Content-Disposition"] = $"{dispositionType}; filename=\"{fileContent.FileName}\"";
                return File(fileContent.Content, fileContent.ContentType);
            }


            return result;
        }

        public IActionResult FileAttachmentInvoke(string entityId,
            string customFieldEntityId,
            FileAttachmentListTypeEnum? listType,
            FileAttachmentGroupTypeEnum? groupType = null,
            string tooltipSettings = null, bool activateFileFilters = false)
        {

            var displayTooltipSettings = ConvertToDisplayTooltipSettings(tooltipSettings);
            // ViewComponent passes the anonymous object's property names as the component's
            // invocation arguments, so renaming a variable here changes which argument it binds
            // to.
            return ViewComponent("FileAttachment", new { entityId, customFieldEntityId, listType, groupType, displayTooltipSettings, activateFileFilters });

        }

        /// <summary>
        /// Null or empty input returns null, meaning no tooltip settings were given.
        /// </summary>
        private DisplayTooltipSettings ConvertToDisplayTooltipSettings(string tooltipSettings)
        {
            if (String.IsNullOrEmpty(tooltipSettings))
            {
                return null;
            }

            var displayTooltipSettings = new DisplayTooltipSettings();
            try
            {
                // If deserialization throws, the exception is swallowed and the default instance
                // created above is returned; the literal JSON "null" deserializes to null and is
                // returned as null.
                displayTooltipSettings = JsonConvert.DeserializeObject<DisplayTooltipSettings>(tooltipSettings);
            }
            catch (Exception)
            {
            }

            return displayTooltipSettings;
        }


    }
}
