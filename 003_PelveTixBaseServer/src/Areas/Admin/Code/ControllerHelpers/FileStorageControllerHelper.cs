/*
 * Checks files uploaded from a dropzone form against the file storage settings, saves them under a
 * fresh request id and returns the saved files looked up by that id. SaveDropZoneFilesResult
 * carries either those files or an error message. The static URL helper rewrites file-fetch links
 * to the embed route and adds tenant and token query parts.
 */
using Microsoft.Extensions.Logging;
using PelveTix.Base.Server.Areas.Admin.Interfaces;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileStorage;
using Microsoft.AspNetCore.Http;

namespace PelveTix.Base.Server.Areas.Admin.Code.ControllerHelpers
{
    public class FileStorageControllerHelper
    {
        IFileStorageWebAppService _fileStorageWebAppService = null;
        FileStorageSettings _fileStorageSettings = null;
        ILogger<FileStorageControllerHelper> _logger;

        private IFileStorageFetchWebAppService _fileStorageFetchWebAppService = null;

        public FileStorageControllerHelper(IFileStorageWebAppService fileStorageWebAppService, AppSettings appSettings,
            ILogger<FileStorageControllerHelper> logger, IFileStorageFetchWebAppService fileStorageFetchWebAppService)
        {
            _fileStorageWebAppService = fileStorageWebAppService;
            _fileStorageSettings = appSettings.FileStorageSettings;
            _logger = logger;
            _fileStorageFetchWebAppService = fileStorageFetchWebAppService;
        }

        public const int StandardThumbWidth = 200;

        /// <summary>
        /// Failures come back in ErrorMessage rather than being thrown. Checks run in this order:
        /// storage enabled, at least one file, no more than MaxFiles, accepted types defined, then
        /// every file's extension. Any exception is logged and replaced by a generic message.
        /// </summary>
        public SaveDropZoneFilesResult SaveDropZoneFiles(HttpContext context, FileStorageDropzoneViewModel model)
        {
            var reqId = "rid_";

            var reqGuid = Guid.NewGuid();

            // The id looks like "rid_" followed by a new GUID. It tags the debug log, is stored on
            // the model for the save, and is the key used to fetch the saved files.
            reqId = reqId + reqGuid.ToString();

            var rtn = new SaveDropZoneFilesResult();

            var formFiles = context.Request.Form.Files;

            try
            {
                _logger.LogDebug("Save drop zone files for request id: " + reqId);

                if (!_fileStorageSettings.Enabled)
                {
                    rtn.ErrorMessage = "FileStorage is not enabled!";
                    return rtn;
                }

                if (formFiles.Count == 0)
                {
                    rtn.ErrorMessage = "No file uploaded!";
                    return rtn;
                }

                if (formFiles.Count > model.DropzoneSettings.MaxFiles)
                {
                    rtn.ErrorMessage = "To many files uploaded!";
                    return rtn;
                }

                if (!string.IsNullOrEmpty(model.DropzoneSettings.AcceptedFileTypes))
                {
                    // Entries are not trimmed, and each is compared exactly with the lowercased
                    // extension, which includes its dot. So the entry ".png" accepts "a.PNG".
                    var fileTypes = model.DropzoneSettings.AcceptedFileTypes.Split(',');

                    foreach (var file in formFiles)
                    {
                        // A file name with no extension gets an empty value here, and the whole
                        // upload is rejected, not just that file.
                        var ext = Path.GetExtension(file.FileName);

                        if (string.IsNullOrEmpty(ext))
                        {
                            rtn.ErrorMessage = "File extenstion missing!";
                            return rtn;
                        }

                        var acceptedOk = fileTypes.Any(fileType => fileType == ext.ToLower());

                        if (!acceptedOk)
                        {
                            rtn.ErrorMessage = "File extension not allowed!";
                            return rtn;
                        }
                    }
                }
                else
                {
                    // An empty accepted-types setting rejects every upload.
                    rtn.ErrorMessage = "No accepted file types defined!";
                    return rtn;
                }


                if (string.IsNullOrEmpty(model.TenantId))
                {
                    // The model's tenant and user take priority. The cookie and the signed-in user
                    // are only fallbacks.
                    model.TenantId = context.GetActiveTenantIdCookie();
                }

                if (string.IsNullOrEmpty(model.UserId))
                {
                    if(context.User != null)
                    {
                        model.UserId = context.User.UserId();
                    }
                }

                model.RequestId = reqId;

                // This blocks the calling thread until the asynchronous save completes.
                var saveResult = _fileStorageWebAppService.SaveFilesAsync(model, formFiles)
                    .ConfigureAwait(false).GetAwaiter().GetResult();

                if (!saveResult.IsSuccess)
                {
                    var logError = "Failed saving files!";

                    // The error text is lowercased first, so any casing of "alreadyexists" adds
                    // the note to both the log entry and the returned message.
                    if (saveResult.FailedErrorResult.ToLower().Contains("alreadyexists"))
                    {
                        logError += " File(s) already exist";
                    }

                    _logger.LogError(logError + ", Errors: " + saveResult.FailedErrorResult + ",Model: " + model.ToString());
                    rtn.ErrorMessage = logError;
                    return rtn;
                }

                var url = ServerAddressHelper.GetServerAddress(context.Request);

                // The request's server address is passed as the base URL. The files are selected
                // by request id and tenant.
                rtn.FileResult = _fileStorageFetchWebAppService.GetRequestArchiveItemFiles(url, reqId,
                    model.TenantId);
            }
            catch (Exception ex)
            {
                var logError = "Unexpected error when saving dropzone files!";
                _logger.LogError(ex, logError);
                rtn.ErrorMessage = logError;
                return rtn;
            }

            // Every error path returns earlier, so only a successful run reaches this point and
            // gets the request id.
            if (string.IsNullOrEmpty(rtn.RequestId))
            {
                rtn.RequestId = reqId;
            }

            return rtn;
        }

        /// <summary>
        /// Paths containing "/file-extensions/", in any case, are returned unchanged. Otherwise,
        /// for example, "/Admin/FileStorage/GetFile?id=5" with tenant "x" and token "t" becomes
        /// "/Admin/Embed/GetFile?id=5&amp;tenantId=x&amp;token=t". A part already present with a
        /// leading "&amp;" is not added again.
        /// </summary>
        public static string FixSafeGetFileUrl(string filePath, string token, string tenantId)
        {
            if (filePath.ToLower().Contains("/file-extensions/"))
            {
                return filePath;
            }

            var rtn = filePath.Replace("/Admin/FileStorage/GetFile?", "/Admin/Embed/GetFile?");

            if (!string.IsNullOrEmpty(tenantId))
            {
                if (!rtn.Contains("&tenantId="))
                {
                    rtn = rtn + "&tenantId=" + tenantId;
                }
            }

            if (!string.IsNullOrEmpty(token))
            {
                if (!rtn.Contains("&token="))
                {
                    rtn = rtn + "&token=" + token;
                }
            }

            return rtn;
        }
    }

    public class SaveDropZoneFilesResult
    {
        public string RequestId { get; set; }
        public FileStorageArchieveFileResultViewModel FileResult { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// True only when a request id and a file result are both set and no error message is
        /// recorded.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (!string.IsNullOrEmpty(RequestId) && FileResult != null && string.IsNullOrEmpty(ErrorMessage))
                {
                    return true;
                }

                return false;
            }
        }
    }
}
