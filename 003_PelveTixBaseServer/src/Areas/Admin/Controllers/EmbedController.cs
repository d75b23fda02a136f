/*
 * Serves the embeddable admin widgets. Three actions render the journal, file-attachment and
 * file-upload views from a JSON settings string, and the rest are JSON endpoints for those
 * widgets. Every endpoint except the three view actions first checks the caller's embedded
 * credentials with AuthEmbeddedUserManager, and stops before touching storage or the journal if
 * the check fails. Journal calls carry a full embedded user model and go through RunJournalAsync;
 * file calls carry only a tenant id and token and go through ValidateEmbedParams. File calls that
 * take a path must also pass IsTenantFilePath, and URLs handed back are rewritten through
 * FixSafeGetFileUrl with the same token and tenant.
 */
using Microsoft.AspNetCore.Mvc;
using PelveTix.Base.Server.Areas.Admin.Code.ControllerHelpers;
using PelveTix.Base.Server.Areas.Admin.Interfaces;
using System.Text.Json;
using PelveTix.Base.Server.Areas.Admin.Models.Embed;
using PelveTix.Base.Server.Authorization;
using Microsoft.Extensions.Primitives;
using PelveTix.Base.Core.Services.FileStorage;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileStorage;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileUpload;
using Microsoft.AspNetCore.SignalR;
using PelveTix.Base.Core.Services.Journal;
using PelveTix.Base.Server.Hubs;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Auth.Client.Types.FileStorage;

namespace PelveTix.Base.Server.Areas.Admin.Controllers;

[Area("Admin")]
public class EmbedController : Controller
{
    private readonly IFileStorageWebAppService _fileStorageWebAppService;
    private readonly IFileStorageFetchWebAppService _fileStorageFetchWebAppService;
    /// <summary>
    /// Typed with the FileStorageController category, so this controller's log entries appear under
    /// that controller's name.
    /// </summary>
    private readonly ILogger<FileStorageController> _logger;
    private readonly FileStorageControllerHelper _fileStorageControllerHelper;
    /// <summary>
    /// Checks the tenant/token pair, or the embedded user, for every action except Journal,
    /// FileAttachmentAsync and FileUploadAsync, which render without any check.
    /// </summary>
    private readonly AuthEmbeddedUserManager _authEmbeddedUserManager;
    /// <summary>
    /// Supplies the inline-or-attachment decision for downloads and the per-tenant folder prefixes
    /// that IsTenantFilePath compares against.
    /// </summary>
    private readonly FileStorageHandler _fileStorageHandler;
    private readonly IJournalService _journalService;
    /// <summary>
    /// Used only by RunJournalAsync, after a successful journal write, to push a JournalChanged
    /// message to the group named by the journal id.
    /// </summary>
    private readonly IHubContext<JournalHub> _journalHubContext;

    public EmbedController(IFileStorageWebAppService fileStorageWebAppService,
                           IFileStorageFetchWebAppService fileStorageFetchWebAppService,
                           ILogger<FileStorageController> logger,
                           FileStorageControllerHelper fileStorageControllerHelper,
                           AuthEmbeddedUserManager authEmbeddedUserManager,
                           FileStorageHandler fileStorageHandler,
                           IJournalService journalService,
                           IHubContext<JournalHub> journalHubContext)
    {
        _fileStorageWebAppService = fileStorageWebAppService;
        _fileStorageFetchWebAppService = fileStorageFetchWebAppService;
        _logger = logger;
        _fileStorageControllerHelper = fileStorageControllerHelper;
        _authEmbeddedUserManager = authEmbeddedUserManager;
        _fileStorageHandler = fileStorageHandler;
        _journalService = journalService;
        _journalHubContext = journalHubContext;
    }

    /// <summary>
    /// Renders the embedded journal page from a JSON-encoded JournalEmbedModel in the data value.
    /// An empty or missing value gives a 400 with a plain-text message. Malformed JSON makes
    /// JsonSerializer throw a JsonException, which is not caught here.
    /// </summary>
    public ActionResult Journal(string data)
    {
        var model = new JournalEmbedModel();
        if ( !string.IsNullOrEmpty(data) )
        {
            model = JsonSerializer.Deserialize<JournalEmbedModel>(data);
        }
        else
        {
            this.HttpContext.Response.StatusCode = StatusCodes.Status400BadRequest;
            return Content("Bad Request! Data is not a valid JournalEmbedModel model!");
        }

        return View("~/Areas/Admin/Views/Embed/Journal.cshtml", model);
    }


    // The embedded journal's requests (JournalModule on the Embed/Journal page): the same calls as
    // JournalController's, as the embedded user in its tenant.

    [HttpGet]
    public Task<IActionResult> JournalEntries(AuthSharedEmbeddedUserModel embeddedUser, string journalId, int pageSize, DateTime? lastLoadedUtc)
    {
        // This is a read, so the changed-journal id is null and no JournalChanged message is sent.
        // The tenant and user ids come from the validated embedded user. pageSize and
        // lastLoadedUtc go to the service unchanged.
        return RunJournalAsync(embeddedUser, null, async (tenantId, userId) =>
            await _journalService.LoadMoreJournalEntriesAsync(journalId, pageSize, lastLoadedUtc, tenantId, userId));
    }

    [HttpPost]
    public Task<IActionResult> JournalAdd(AuthSharedEmbeddedUserModel embeddedUser, string journalId, string markdownContent)
    {
        // Passing journalId as the changed id means clients in that journal's group are notified,
        // but only after the entry has been stored.
        return RunJournalAsync(embeddedUser, journalId, async (tenantId, userId) =>
            await _journalService.AddJournalEntryAsync(journalId, markdownContent, tenantId, userId));
    }

    [HttpPost]
    public Task<IActionResult> JournalEdit(AuthSharedEmbeddedUserModel embeddedUser, string journalId, string journalEntryId, string markdownContent)
    {
        // The entry is located by journalEntryId alone; journalId only picks the SignalR group to
        // notify.
        return RunJournalAsync(embeddedUser, journalId, async (tenantId, userId) =>
            await _journalService.EditJournalEntryAsync(journalEntryId, markdownContent, tenantId, userId));
    }

    [HttpPost]
    public Task<IActionResult> JournalDelete(AuthSharedEmbeddedUserModel embeddedUser, string journalId, string journalEntryId)
    {
        // The boolean is wrapped so the reply has the same { isSuccess } shape as the file delete
        // endpoints.
        return RunJournalAsync(embeddedUser, journalId, async (tenantId, userId) =>
            new { isSuccess = await _journalService.DeleteJournalEntryAsync(journalEntryId, tenantId, userId) });
    }


    /// <summary>
    /// Same pattern as Journal: it deserializes a FileAttachmentEmbedModel from data, or answers
    /// 400 when data is empty. Despite the suffix in its name, it runs synchronously.
    /// </summary>
    public ActionResult FileAttachmentAsync(string data)
    {
        var model = new FileAttachmentEmbedModel();
        if ( !string.IsNullOrEmpty(data) )
        {
            model = JsonSerializer.Deserialize<FileAttachmentEmbedModel>(data);
        }
        else
        {
            this.HttpContext.Response.StatusCode = StatusCodes.Status400BadRequest;
            return Content("Bad Request! Data is not a valid FileAttachmentEmbedModel model!");
        }

        return View("~/Areas/Admin/Views/Embed/FileAttachment.cshtml", model);
    }


    /// <summary>
    /// Renders the upload widget from FileActionUploadOptionalEmbeddedSettings deserialized from
    /// data. An empty value gets a 400.
    /// </summary>
    public ActionResult FileUploadAsync(string data)
    {
        var model = new FileActionUploadOptionalEmbeddedSettings();
        if ( !string.IsNullOrEmpty(data) )
        {
            model = JsonSerializer.Deserialize<FileActionUploadOptionalEmbeddedSettings>(data);
        }
        else
        {
            this.HttpContext.Response.StatusCode = StatusCodes.Status400BadRequest;
            return Content("Bad Request! Data is not a valid FileUploadEmbedModel model!");
        }

        return View("~/Areas/Admin/Views/Embed/FileActionUpload.cshtml", model);
    }



    [HttpPost]
    [Consumes("multipart/form-data")]
    public ActionResult SaveDropZoneFilesEmbedded(FileStorageDropzoneViewModel model)
    {
        var validateTokenResult = ValidateEmbedParams(model.TenantId, model.Token);
        if ( !validateTokenResult.Success )
        {
            this.HttpContext.Response.StatusCode = validateTokenResult.StatusCode;
            return BadRequest(validateTokenResult.Error);
        }

        var saveDropZoneFilesResult = _fileStorageControllerHelper.SaveDropZoneFiles(HttpContext, model);
        if ( !saveDropZoneFilesResult.IsValid )
        {
            if ( string.IsNullOrEmpty(saveDropZoneFilesResult.ErrorMessage) )
            {
                return BadRequest("Unknown Server Error!");
            }

            return BadRequest(saveDropZoneFilesResult.ErrorMessage);
        }

        // Each returned download URL is passed through FixSafeGetFileUrl with the caller's token
        // and tenant id, the same pair the other endpoints here validate.
        foreach ( var fileItem in saveDropZoneFilesResult.FileResult.FileItems )
        {
            fileItem.FileGetUrl = FileStorageControllerHelper.FixSafeGetFileUrl(fileItem.FileGetUrl, model.Token, model.TenantId);
        }
        // The requestId from the save is returned alongside the files; GetRequestPreview and
        // DeleteFilesByRequestId both take such an id.
        return Json(new { requestId = saveDropZoneFilesResult.RequestId, fileResult = saveDropZoneFilesResult.FileResult });
    }



    [HttpGet]
    public async Task<IActionResult> GetFileAsync(string filePath, string tenantId, string token)
    {
        var validateTokenResult = ValidateEmbedParams(tenantId, token);
        if ( !validateTokenResult.Success )
        {
            this.HttpContext.Response.StatusCode = validateTokenResult.StatusCode;
            return BadRequest(validateTokenResult.Error);
        }

        // An out-of-tenant path, a missing file and a file without content all end in the same
        // 404, so the replies cannot be told apart.
        var result = new NotFoundResult() as ActionResult;
        if ( !IsTenantFilePath(filePath, tenantId) )
        {
            return result;
        }

        var fileData = await _fileStorageFetchWebAppService.GetFileAsync(filePath);
        if ( fileData != null )
        {
            if ( fileData.Content != null )
            {
                // Rewinds the stream so File() sends it from the first byte; a stream left at its
                // end would give an empty body. Both Seek and Length need a seekable stream.
                fileData.Content.Seek(0, System.IO.SeekOrigin.Begin);

                this.Response.ContentLength = fileData.Content.Length;

                // Types for which IsInlineMimeType is true are sent as inline, for display in the
                // browser. Anything else is sent as attachment with the stored file name in
                // quotes.
                var isInline = _fileStorageHandler.IsInlineMimeType(fileData.ContentType);
                var dispositionType = isInline ? "inline" : "attachment";
                this.Response.Headers["Content-Disposition"] = new StringValues($"{dispositionType}; filename=\"{fileData.FileName}\"");

                return File(fileData.Content, fileData.ContentType);
            }
        }

        return result;
    }


    /// <summary>
    /// Lists the files of one entity and file transformation for the preview widget. Both ids must
    /// be non-empty after the tenant/token check.
    /// </summary>
    [HttpGet]
    public ActionResult GetEntityPreview(string entityId, string fileTransformationId, string tenantId, string token)
    {
        var validateTokenResult = ValidateEmbedParams(tenantId, token);
        if ( !validateTokenResult.Success )
        {
            this.HttpContext.Response.StatusCode = validateTokenResult.StatusCode;
            return BadRequest(validateTokenResult.Error);
        }

        if ( string.IsNullOrEmpty(entityId) )
        {
            return BadRequest("entityid is empty!");
        }

        if ( string.IsNullOrEmpty(fileTransformationId) )
        {
            return BadRequest("fileTransformationId is empty!");
        }

        // The server address of the current request is passed to the fetch service together with
        // the tenant, both ids and StandardThumbWidth.
        var serverAddress = ServerAddressHelper.GetServerAddress(this.Request);
        var files = _fileStorageFetchWebAppService.GetFilesByEntityId(serverAddress, tenantId, entityId, fileTransformationId, FileStorageControllerHelper.StandardThumbWidth);

        foreach ( var file in files )
        {
            file.FileGetUrl = FileStorageControllerHelper.FixSafeGetFileUrl(file.FileGetUrl, token, tenantId);
            // Both the file URL and the thumbnail URL of every item are rewritten, so each link
            // the widget receives carries the token and tenant.
            file.FileImageThumbUrl = FileStorageControllerHelper.FixSafeGetFileUrl(file.FileImageThumbUrl, token, tenantId);
        }

        // The list goes out under the key isSuccess, so the client reads the files from that
        // property.
        return Json(new { isSuccess = files });
    }


    /// <summary>
    /// Same flow as GetEntityPreview, but for archive items found by folderUrl: check the pair,
    /// require folderUrl, fetch for this tenant, then rewrite both URLs of each item.
    /// </summary>
    [HttpGet]
    public ActionResult GetArchievePreview(string folderUrl, string tenantId, string token)
    {
        var validateTokenResult = ValidateEmbedParams(tenantId, token);
        if ( !validateTokenResult.Success )
        {
            this.HttpContext.Response.StatusCode = validateTokenResult.StatusCode;
            return BadRequest(validateTokenResult.Error);
        }

        if ( string.IsNullOrEmpty(folderUrl) )
        {
            return BadRequest("folderUrl is empty!");
        }

        var serverAddress = ServerAddressHelper.GetServerAddress(this.Request);
        var fileArchieveItems = _fileStorageFetchWebAppService.GetArchieveFilesByFolderUrl(serverAddress, tenantId, folderUrl);

        foreach ( var fileArchive in fileArchieveItems )
        {
            fileArchive.FileGetUrl = FileStorageControllerHelper.FixSafeGetFileUrl(fileArchive.FileGetUrl, token, tenantId);
            fileArchive.FileImageThumbUrl = FileStorageControllerHelper.FixSafeGetFileUrl(fileArchive.FileImageThumbUrl, token, tenantId);
        }

        return Json(new { isSuccess = fileArchieveItems });
    }


    [HttpGet]
    public ActionResult GetRequestPreview(string requestId, string tenantId, string token)
    {
        var validateTokenResult = ValidateEmbedParams(tenantId, token);
        if ( !validateTokenResult.Success )
        {
            this.HttpContext.Response.StatusCode = validateTokenResult.StatusCode;
            return BadRequest(validateTokenResult.Error);
        }

        if ( string.IsNullOrEmpty(requestId) )
        {
            return BadRequest("requestId is empty!");
        }

        var requestViewModel = _fileStorageFetchWebAppService.GetByRequestId(requestId);

        return Json(new { isSuccess = requestViewModel });
    }


    [HttpPost]
    public ActionResult DeleteFilesByRequestId(string requestId, string tenantId, string token)
    {
        bool result = false;

        var validateTokenResult = ValidateEmbedParams(tenantId, token);
        if ( !validateTokenResult.Success )
        {
            this.HttpContext.Response.StatusCode = validateTokenResult.StatusCode;
            return BadRequest(validateTokenResult.Error);
        }

        try
        {
            // Blocks the request thread until the async delete finishes. GetResult rethrows the
            // task's own exception rather than an AggregateException, so the catch logs the real
            // error and answers 400 with a fixed message.
            result = _fileStorageWebAppService.DeleteFilesByRequestIdAsync(tenantId, requestId).ConfigureAwait(false).GetAwaiter().GetResult();
        }
        catch ( Exception exc )
        {
            var errorMessage = "Unexpected error when deleting files by request id!";
            _logger.LogError(exc, errorMessage);
            return BadRequest(errorMessage);
        }

        return Json(new { isSuccess = result });
    }


    [HttpPost]
    public ActionResult DeleteFilesByEntityId(string entityId, string fileTransformationId, string tenantId, string token)
    {
        bool result = false;

        var validateTokenResult = ValidateEmbedParams(tenantId, token);
        if ( !validateTokenResult.Success )
        {
            this.HttpContext.Response.StatusCode = validateTokenResult.StatusCode;
            return BadRequest(validateTokenResult.Error);
        }

        try
        {
            // These id checks sit inside the try, but they return before the service call, so they
            // never reach the catch.
            if ( string.IsNullOrEmpty(entityId) )
            {
                return BadRequest("entityid is empty!");
            }

            if ( string.IsNullOrEmpty(fileTransformationId) )
            {
                return BadRequest("fileTransformationId is empty!");
            }

            result = _fileStorageWebAppService.DeleteFilesByEntityAsync(tenantId, entityId, fileTransformationId).ConfigureAwait(false).GetAwaiter().GetResult();
        }
        catch ( Exception exc )
        {
            var errorMessage = "Unexpected error when deleting files by entity id and transformation id!";
            _logger.LogError(exc, errorMessage);
            return BadRequest(errorMessage);
        }

        return Json(new { isSuccess = result });
    }


    [HttpPost]
    public ActionResult DeleteFilesByFileItems(string fileItems, string tenantId, string token)
    {
        bool result = false;

        var validateTokenResult = ValidateEmbedParams(tenantId, token);
        if ( !validateTokenResult.Success )
        {
            this.HttpContext.Response.StatusCode = validateTokenResult.StatusCode;
            return BadRequest(validateTokenResult.Error);
        }

        try
        {
            if ( string.IsNullOrEmpty(fileItems) )
            {
                return BadRequest("file item list is empty!");
            }

            // Ids are split on commas with no trimming or filtering, so "a, b,,c" gives "a", " b",
            // "" and "c".
            var fileItemIds = fileItems.Split(',').ToList();

            result = _fileStorageWebAppService.DeleteFilesByFileItemIdsAsync(fileItemIds).ConfigureAwait(false).GetAwaiter().GetResult();
        }
        catch ( Exception exc )
        {
            var errorMessage = "Unexpected error when deleting files by file items ids";
            _logger.LogError(exc, errorMessage);
            return BadRequest(errorMessage);
        }

        return Json(new { isSuccess = result });
    }



    /// <summary>
    /// Deletes one file after the tenant/token check, a non-empty check and the tenant-folder
    /// check. Unlike GetFileAsync, a rejected path gets a 400 with a message rather than a 404.
    /// </summary>
    public async Task<IActionResult> DeleteFileAsync(string filePath, string tenantId, string token)
    {
        var validateTokenResult = ValidateEmbedParams(tenantId, token);
        if ( !validateTokenResult.Success )
        {
            this.HttpContext.Response.StatusCode = validateTokenResult.StatusCode;
            return BadRequest(validateTokenResult.Error);
        }

        if ( string.IsNullOrEmpty(filePath) )
        {
            return BadRequest("file path is empty!");
        }

        if ( !IsTenantFilePath(filePath, tenantId) )
        {
            return BadRequest("file path is not in the tenant's folders!");
        }

        var isDeleted = await _fileStorageWebAppService.DeleteFileAsync(filePath);

        return Json(new { isSuccess = isDeleted });
    }



    [HttpPost]
    public async Task<IActionResult> DeleteArchieveFilesByFolderUrl(string folderUrl, string tenantId, string token)
    {
        bool result = false;

        var validateTokenResult = ValidateEmbedParams(tenantId, token);
        if ( !validateTokenResult.Success )
        {
            this.HttpContext.Response.StatusCode = validateTokenResult.StatusCode;
            return BadRequest(validateTokenResult.Error);
        }

        try
        {
            if ( string.IsNullOrEmpty(folderUrl) )
            {
                return BadRequest("folder url is empty!");
            }

            // Awaited directly, so service exceptions arrive in the catch unwrapped without
            // blocking a thread.
            result = await _fileStorageWebAppService.DeleteArchieveFilesByFolderUrlAsync(tenantId, folderUrl);
        }
        catch ( Exception exc )
        {
            var errorMessage = "Unexpected error when deleting files by folder url";
            _logger.LogError(exc, errorMessage);
            return BadRequest(errorMessage);
        }

        return Json(new { isSuccess = result });
    }


    [HttpPost]
    public ActionResult DeleteArchieveFilesByIds(string fileArchieveIds, string tenantId, string token)
    {
        bool result = false;

        var validateTokenResult = ValidateEmbedParams(tenantId, token);
        if ( !validateTokenResult.Success )
        {
            this.HttpContext.Response.StatusCode = validateTokenResult.StatusCode;
            return BadRequest(validateTokenResult.Error);
        }

        try
        {
            if ( string.IsNullOrEmpty(fileArchieveIds) )
            {
                return BadRequest("file archieve list is empty!");
            }

            // Uses the same comma split as DeleteFilesByFileItems, so blanks and leading spaces
            // are kept.
            var fileArchieveIdsList = fileArchieveIds.Split(',').ToList();

            result = _fileStorageWebAppService.DeleteArchieveFilesByIdsAsync(fileArchieveIdsList).ConfigureAwait(false).GetAwaiter().GetResult();
        }
        catch ( Exception exc )
        {
            var errorMessage = "Unexpected error when deleting files by file items ids";
            _logger.LogError(exc, errorMessage);
            return BadRequest(errorMessage);
        }

        return Json(new { isSuccess = result });
    }



    /// <summary>
    /// Runs one journal call for the embedded user once AuthEmbeddedUserManager has validated it
    /// (403 otherwise), and answers as JournalController.RunAsync does.
    /// </summary>
    private async Task<IActionResult> RunJournalAsync(AuthSharedEmbeddedUserModel embeddedUser, string? changedJournalId, Func<string, string, Task<object>> action)
    {
        var verifyResult = _authEmbeddedUserManager.Validate(embeddedUser, null);
        if ( !verifyResult.Success )
        {
            this.HttpContext.Response.StatusCode = StatusCodes.Status403Forbidden;
            return Content("Unauthorized! " + verifyResult.Error);
        }

        object result;
        try
        {
            // The service call gets the tenant and user ids from the validated model, not from
            // other request values.
            result = await action(embeddedUser.TenantId, embeddedUser.UserId);
        }
        catch ( Exception exc )
        {
            _logger.LogError(exc, "Embedded journal request failed");
            // A failure in the service call is logged, and its exception message is returned as a
            // 400. No notification is sent then, because the broadcast below runs only after the
            // action completes.
            return BadRequest(exc.Message);
        }

        if ( changedJournalId != null )
        {
            // Clients joined to the group named after the journal id receive JournalChanged with
            // that id. A failure here is outside the try, so it is not turned into a 400.
            await _journalHubContext.Clients.Group(changedJournalId).SendAsync("JournalChanged", changedJournalId);
        }

        return Json(result);
    }


    /// <summary>
    /// Checks the tenant id and token by building an AuthSharedEmbeddedUserModel with only those
    /// two fields. On failure it sets the response status to 403 itself and stores the reason in
    /// Error. A passing check returns the new result untouched, and callers read Success and
    /// StatusCode from it.
    /// </summary>
    private ValidateEmbedResult ValidateEmbedParams(string tenantId, string token)
    {
        var result = new ValidateEmbedResult();

        var tokenVerification = _authEmbeddedUserManager.Validate(new AuthSharedEmbeddedUserModel { TenantId = tenantId, Token = token }, null);
        if ( !tokenVerification.Success )
        {
            this.HttpContext.Response.StatusCode = StatusCodes.Status403Forbidden;
            result.Error = $"Unauthorized! {tokenVerification.Error}";
            return result;
        }

        // Runs after the token check, so an empty tenant id that the manager still accepts is
        // refused here.
        if ( string.IsNullOrEmpty(tenantId) )
        {
            this.HttpContext.Response.StatusCode = StatusCodes.Status403Forbidden;
            result.Error = $"TenantId is empty!";
            return result;
        }

        return result;
    }


    /// <summary>
    /// True when the path lies in one of the tenant's storage folders (public, admin or encrypted)
    /// and does not step out of it.
    /// </summary>
    private bool IsTenantFilePath(string filePath, string tenantId)
    {
        // The path is normalized before any comparison: backslashes become slashes, leading
        // slashes are dropped and the text is lowercased. For example, "\Public\T1\a.png" becomes
        // "public/t1/a.png". A null path is treated as empty.
        var path = (filePath ?? string.Empty).Replace('\\', '/').TrimStart('/').ToLower();
        // Any segment that is exactly ".." rejects the path; for example, "x/../y" splits into
        // "x", "..", "y". Otherwise the path must start with the folder URL that GetFolderUrl
        // gives for this tenant under one of the three storage types.
        return !path.Split('/').Contains("..")
               && new[] { FileStorageType.Public, FileStorageType.AdminHidden, FileStorageType.AdminHiddenEncrypted }
                   .Any(fileStorageType => path.StartsWith(_fileStorageHandler.GetFolderUrl(fileStorageType, tenantId)));
    }
}
