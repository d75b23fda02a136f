/*
 * Stores a batch of base64-encoded files through the file storage service and reports the first
 * failure as a ServiceStatus. Save works through the items in order: it gives each one a unique
 * name derived from its original name, decodes its data into a memory stream, and calls either the
 * plain save or the entity save depending on whether an entity or transformation id is set. For
 * entity saves, an "already exists" error on the original file triggers retries with new unique
 * names. Each async storage call is waited on synchronously, so Save blocks its caller throughout.
 */
using PelveTix.Auth.Client.Models.Image;
using PelveTix.Auth.Client.Types.FileStorage;
using PelveTix.Base.Core.Models.FileStorage;
using PelveTix.Base.Server.Areas.Admin.Interfaces;
using PelveTix.Base.Server.Areas.Admin.Models;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.FileStorage;

namespace PelveTix.Base.Server.Code.CommandQueues.Services
{
    public class FileDataCommandQueueService
    {
        private IFileStorageWebAppService _fileStorageWebAppService;
        private readonly ILogger<FileDataCommandQueueService> _logger;

        public FileDataCommandQueueService(IFileStorageWebAppService fileStorageWebAppService, ILogger<FileDataCommandQueueService> logger)
        {
            _fileStorageWebAppService = fileStorageWebAppService;
            _logger = logger;
        }

        public ServiceStatus Save(FileDataServiceSaveParams fileDataSaveParams)
        {
            #region Check fileSaveParams - Errors
            // A null parameter object or a null Items list gives an error status; an empty Items
            // list skips the loop and reports success.
            if (fileDataSaveParams != null && fileDataSaveParams.Items != null)
            {
                foreach (FileDataItem saveFileDataItem in fileDataSaveParams.Items)
                {
                    // The original name is kept so that every unique-name request, including the
                    // retries, starts from it. The item's own FileName is overwritten with the
                    // name actually used.
                    string filenameBkp = saveFileDataItem.FileName;
                    saveFileDataItem.FileName = _fileStorageWebAppService
                        .GetUniqueFilename(filenameBkp,
                            fileDataSaveParams.StorageType,
                            fileDataSaveParams.TenantId,
                            saveFileDataItem.FileTransformationId,
                            saveFileDataItem.ExtraRelativePath,
                            counter: 1);

                    // Throws when DataAsBase64 is null or not valid base64; that exception leaves
                    // Save, so no ServiceStatus is returned for it.
                    byte[] decodedImageBytes = Convert.FromBase64String(saveFileDataItem.DataAsBase64);
                    using (Stream stream = new MemoryStream(decodedImageBytes))
                    {
                        stream.Seek(0, SeekOrigin.Begin);
                        FileOptionalParam saveFileDataOptionalParam = new FileOptionalParam()
                        {
                            ReferenceId = saveFileDataItem.ReferenceId,
                            ReferenceName = saveFileDataItem.ReferenceName,
                            UserId = saveFileDataItem.UserId,
                            RequestId = fileDataSaveParams.RequestId,
                            Title = saveFileDataItem.Title,
                            Description = saveFileDataItem.Description,
                            MetaDataAsJson = saveFileDataItem.MetaDataAsJson,
                            ExtraRelativePath = saveFileDataItem.ExtraRelativePath
                        };

                        SaveFileResult saveFileResult = null;
                        // The plain save runs only when both ids are empty; if either id is set,
                        // the entity save runs, and only that branch retries on name clashes.
                        if (string.IsNullOrEmpty(saveFileDataItem.EntityId) && string.IsNullOrEmpty(saveFileDataItem.FileTransformationId))
                        {
                            // GetAwaiter().GetResult() blocks the current thread until the save
                            // finishes, and any exception from the task is thrown here unwrapped,
                            // not as an AggregateException.
                            saveFileResult = _fileStorageWebAppService.SaveFileAsync(saveFileDataItem.FileName,
                                                    stream,
                                                    fileDataSaveParams.TenantId,
                                                    fileDataSaveParams.StorageType,
                                                    saveFileDataOptionalParam)
                                                    .ConfigureAwait(continueOnCapturedContext: false)
                                                    .GetAwaiter()
                                                    .GetResult();
                        }
                        else
                        {
                            saveFileResult = _fileStorageWebAppService.SaveFileEntityAsync(saveFileDataItem.FileName,
                                                    stream,
                                                    fileDataSaveParams.TenantId,
                                                    fileDataSaveParams.StorageType,
                                                    saveFileDataItem.FileTransformationId,
                                                    saveFileDataItem.EntityId,
                                                    saveFileDataOptionalParam)
                                                    .ConfigureAwait(continueOnCapturedContext: false)
                                                    .GetAwaiter()
                                                    .GetResult();
                            // Only an AlreadyExists error on the original file counts as a name
                            // clash; other errors fall through to the IsSuccess check below.
                            bool alreadyExists = CheckFileAlreadyExistsError(saveFileResult.NotUploadedFiles);
                            if (alreadyExists)
                            {
                                _logger.LogDebug("File {0} already exists.", saveFileDataItem.FileName);
                                // Try to save the file 1 - 10 times with different names but the same extension
                                int attemptCounter = 1;
                                // Retries use counters 1 through 9, and the first of these repeats
                                // the counter of the initial request, so at most nine more saves
                                // are made.
                                while (alreadyExists && attemptCounter < 10)
                                {
                                    saveFileDataOptionalParam.ExtraRelativePath = saveFileDataItem.ExtraRelativePath;
                                    saveFileDataItem.FileName = _fileStorageWebAppService
                                        .GetUniqueFilename(filenameBkp,
                                            fileDataSaveParams.StorageType,
                                            fileDataSaveParams.TenantId,
                                            saveFileDataItem.FileTransformationId,
                                            saveFileDataItem.ExtraRelativePath,
                                            counter: attemptCounter);

                                    saveFileResult = _fileStorageWebAppService.SaveFileEntityAsync(saveFileDataItem.FileName,
                                                            stream,
                                                            fileDataSaveParams.TenantId,
                                                            fileDataSaveParams.StorageType,
                                                            saveFileDataItem.FileTransformationId,
                                                            saveFileDataItem.EntityId,
                                                            saveFileDataOptionalParam)
                                                            .ConfigureAwait(continueOnCapturedContext: false)
                                                            .GetAwaiter()
                                                            .GetResult();
                                    alreadyExists = CheckFileAlreadyExistsError(saveFileResult.NotUploadedFiles);
                                    attemptCounter++;
                                }
                                // The loop leaves attemptCounter at 10 once the retry with counter
                                // 9 has run. The extra message is then added to
                                // saveFileResult.Errors, and the IsSuccess check below decides the
                                // returned status.
                                if (attemptCounter >= 10)
                                {
                                    _logger.LogError("Failed to save file {0} with original file name {1}.",
                                                        saveFileDataItem.FileName,
                                                        filenameBkp);
                                    saveFileResult.Errors.Add($"Failed to save file {saveFileDataItem.FileName} with original file name {filenameBkp}.");
                                }
                            }
                        }

                        // The first failing item ends the batch with its errors: this method
                        // leaves the earlier saved items in place and does not try any later
                        // items.
                        if (!saveFileResult.IsSuccess)
                        {
                            return new ServiceStatus(saveFileResult.Errors);
                        }
                    }
                }
            }
            else
            {
                return new ServiceStatus(errors: new List<string>() { "Failed when saving image data since image data is empty or list of image data items!" });
            }
            #endregion

            return new ServiceStatus(statusOk: true);
        }

        /// <summary>
        /// True when any not-uploaded entry marked as the original has an error text containing
        /// "FileStorageResultType: AlreadyExists", compared ignoring case under the current
        /// culture. nameof and the enum interpolation produce those two names. A null sequence
        /// throws.
        /// </summary>
        private bool CheckFileAlreadyExistsError(IEnumerable<FileStorageSaveResult> notUploadedFiles)
        {
            return notUploadedFiles
                        .Any(notUploadedFile => notUploadedFile.IsOriginal && notUploadedFile.Errors
                                                .Any(error => error
                                                .Contains($"{nameof(FileStorageResultType)}: {FileStorageResultType.AlreadyExists}",
                                                    StringComparison.CurrentCultureIgnoreCase)));

        }

        /// <summary>
        /// Items starts as an empty list, so it is null only when a caller assigns null, which Save
        /// reports as an error.
        /// </summary>
        public class FileDataServiceSaveParams
        {
            public FileDataServiceSaveParams()
            {
                Items = new List<FileDataItem>();
            }

            public string TenantId { get; set; }

            public FileStorageType StorageType { get; set; }

            public List<FileDataItem> Items { get; set; }

            public string RequestId { get; set; }
        }
    }
}
