/*
 * Admin-side service that stores uploaded files through FileStorageHandler, can run them through
 * file transformation executors, records entity-linked uploads as file items, and deletes files by
 * request, entity, file item, archive id or folder. Uploads arrive either as a raw multipart
 * stream or as an IFormFileCollection, and both routes end in SaveFileAsync, which validates,
 * buffers and hands one file to the handler. The entity route runs SaveFileEntityAsync, then
 * SaveFileAndTransformAsync, then SaveFileAsync for each stream an executor produces, and finally
 * adds one file item holding a meta item per stored file. Folder paths from the request and from a
 * transformation are merged and normalized by GetMergedExtraRelativePaths before folder URLs or
 * unique names are built. The form-collection upload rolls back stored files and request-linked
 * file items when any save fails or an exception occurs.
 */
using PelveTix.Base.Core.Models.FileStorage;
using PelveTix.Base.Server.Areas.Admin.Interfaces;
using PelveTix.Base.Server.Areas.Admin.Models;
using PelveTix.Base.Server.Areas.Admin.Models.TooltipSettings;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileStorage;
using PelveTix.Base.Server.Resources.Areas.Admin.Views.Shared;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models.FileItem;
using PelveTix.Shared.Core.Models.FileArchiveItem;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Server.Helpers;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using Microsoft.Net.Http.Headers;
using System.Reflection;
using System.Runtime.CompilerServices;
using PelveTix.Auth.Client.Types.FileStorage;
using PelveTix.Base.Core.Services.FileStorage;
using Microsoft.AspNetCore.WebUtilities;
using PelveTix.Shared.Core.Models.FileTransformation;
using System.IO;
using PelveTix.Shared.Server.Resources;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices
{
    /// <summary>
    /// Holds only injected collaborators; every method receives its tenant, file and path data as
    /// arguments, so no upload state lives in fields between calls.
    /// </summary>
    public class FileStorageWebAppService : IFileStorageWebAppService
    {
        private FileStorageHandler _fileStorageHandler;
        private IFileItemService _fileItemService;
        private IFileTransformationService _fileTransformationService;
        private IDateTimeProvider _dateTimeProvider;
        private IFileArchiveItemService _fileArchiveItemService;
        /// <summary>
        /// Re-sorted on every SaveFileAndTransformAsync call; each executor gets the same params
        /// object and may yield several output streams for one upload.
        /// </summary>
        private IEnumerable<IFileTransformationExecutor> _fileTransformationExecutors;
        /// <summary>
        /// Whitelist for RemoveUnwantedCharacters on merged folder paths: lowercase ASCII letters,
        /// digits, '-' and '/'. Anything else, including '_', '.', spaces and non-ASCII letters not
        /// mapped earlier, is dropped from the path.
        /// </summary>
        public const string AllowedCharsInPath = "/abcdefghijklmnopqrstuvwxyz01234567890-";

        public FileStorageWebAppService(FileStorageHandler fileStorageHandler,
                                        IFileItemService fileItemService,
                                        IFileTransformationService fileTransformationService,
                                        IDateTimeProvider dateTimeProvider,
                                        IFileArchiveItemService fileArchiveItemService,
                                        IEnumerable<IFileTransformationExecutor> fileTransformationExecutors) 
        { 
            _fileStorageHandler = fileStorageHandler;
            _fileItemService = fileItemService;
            _fileTransformationService = fileTransformationService;
            _dateTimeProvider = dateTimeProvider;
            _fileArchiveItemService = fileArchiveItemService;
            _fileTransformationExecutors = fileTransformationExecutors;
        }


        /// <summary>
        /// Passes the handler's storage name through; BuildArchieveViewModel copies it into the
        /// archive view model.
        /// </summary>
        public string FileStorageName
        {
            get => _fileStorageHandler.FileStorageName;
        }


        /// <summary>
        /// GetUniqueFileName and add prefix date time, ex) 202205011327091_report.pdf
        /// </summary>
        /// <param name="originalFileName"></param>
        /// <returns></returns>
        public string GetUniqueFileName(string originalFileName)
        {
            // Only the timestamp prefix separates names here; unlike GetUniqueFilename, no lookup
            // against already stored files is made, and the time comes from the injected provider
            // rather than the system clock.
            string result = _dateTimeProvider.Now().ToString("yyyyMMddHHssfff_") + originalFileName;
            return result;
        }



        /// <summary>
        /// Returns a file name that does not collide with an original already archived in the
        /// target folder, adding " (n)" or a tick count before the extension. Used by the
        /// form-collection upload when a unique prefix is wanted and a transformation id is set.
        /// </summary>
        public string GetUniqueFilename(string originalFileName, FileStorageType fileStorageType, string tenantId, string fileTransformationId, string fileExtraRelativePath, int counter = 1)
        {
            // Null when the id is unknown; the merge below then works from fileExtraRelativePath
            // alone.
            FileTransformationReturnModel? fileTransformation = _fileTransformationService.Get(fileTransformationId);
            string folderExtraRelativePath = GetMergedExtraRelativePaths(fileExtraRelativePath, fileTransformation?.ExtraRelativePath);
            // Sanitized before the URL is built and before comparing, so the compared name matches
            // what storage would hold.
            originalFileName = _fileStorageHandler.GetValidFileName(originalFileName);
            string fileUrl = _fileStorageHandler.GetFileUrl(fileStorageType, tenantId, originalFileName, folderExtraRelativePath);
            string folderUrl = _fileStorageHandler.GetFolderUrlFromFilePathAndName(fileUrl, originalFileName);
            // Only archive entries in this folder and tenant count as collisions; the same name in
            // another folder is accepted unchanged.
            IEnumerable<FileArchiveItemGetModel> allFilesFromArchive = _fileArchiveItemService.GetByFolderUrl(folderUrl, tenantId);
            // Keeps one entry per logical file: names containing "_original.", any non-image file,
            // or an item flagged as original. Resized image variants fall out, and "_original" is
            // stripped so "cat_original.jpg" compares as "cat.jpg".
            IEnumerable<string> allBaseFileNamesFromArchive = allFilesFromArchive.
                //Rmove resize items
                Where(archiveFile =>
                         archiveFile.FileName.Contains("_original.") ||
                         archiveFile.FileCategoryType != FileCategoryType.ImageFile ||
                         archiveFile.IsOriginal == true
                      ).Select(archiveFile => archiveFile.FileName.Replace("_original", ""));

            // Stem and extension are taken once from the sanitized name, so each retry rebuilds
            // from the same stem and suffixes never stack ("cat (1) (2).jpg" cannot appear).
            string fileNameWithOutExtenstion = Path.GetFileNameWithoutExtension(originalFileName);
            string extension = Path.GetExtension(originalFileName);
            string fileCounter = $"({counter})";

            // Case-insensitive under the current culture, so "Cat.JPG" collides with an archived
            // "cat.jpg". With "cat.jpg" and "cat (1).jpg" archived, the loop tries "cat (1).jpg",
            // which exists, then returns "cat (2).jpg".
            while (allBaseFileNamesFromArchive.Any(archiveFileName => archiveFileName.Equals(originalFileName, StringComparison.CurrentCultureIgnoreCase)))
            {
                // After five numbered attempts the suffix switches to the system clock's tick
                // count, which makes a further collision very unlikely and ends the loop.
                if (counter > 5)
                {
                    fileCounter = $"{DateTime.Now.Ticks}";
                }
                else
                {
                    fileCounter = $"({counter})";
                }
                // The candidate passes through GetValidFileName again, so the saved name is the
                // sanitized form of "stem (n).ext".
                originalFileName = _fileStorageHandler.GetValidFileName(fileNameWithOutExtenstion + " " + fileCounter + extension);
                counter++;
            }

            return originalFileName;
        }



        /// <summary>
        /// Thin delegate; callers such as RefreshDropzoneViewModel pass an extra path already
        /// merged by GetMergedExtraRelativePaths.
        /// </summary>
        public string GetFolderUrl(FileStorageType fileStorageType, string tenantId, string? tenantExtraPath = null)
        {
            return _fileStorageHandler.GetFolderUrl(fileStorageType, tenantId, tenantExtraPath);
        }



        public IEnumerable<string> GetHtmlTitleDefinitionTitles()
        {
            // Collects only const string fields (literal and not init-only), so static readonly
            // strings are excluded; FlattenHierarchy also brings in public constants declared on
            // base types.
            IEnumerable<FieldInfo> constantStringFields = typeof(HtmlTitleDefinitions).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy).Where(htmlPropertyField => htmlPropertyField.IsLiteral && !htmlPropertyField.IsInitOnly && htmlPropertyField.FieldType == typeof(string));
            // GetRawConstantValue reads the compiled constant directly, without needing an
            // instance.
            IEnumerable<string?> values = constantStringFields.Select(htmlPropertyField => (string?)htmlPropertyField.GetRawConstantValue());
            return values;
        }



        /// <summary>
        /// Streams a multipart/form-data body section by section instead of buffering the whole
        /// form. Form fields and file parts are handled in arrival order, and the counts, sizes,
        /// errors and lists of successes and failures are gathered into one summary.
        /// </summary>
        public async Task<FileStorageUploadSummaryViewModel> SaveFilesAsync(Stream fileStream, string contentType, string tenantId, ResourceManagerFacade partialResources)
        {
            int fileCount = 0;
            long totalSizeInBytes = 0;

            // Throws InvalidDataException when the content type has no usable boundary, before any
            // section is read.
            string boundary = GetBoundary(MediaTypeHeaderValue.Parse(contentType));
            var reader = new MultipartReader(boundary, fileStream);
            // Null marks the end of the body; the loop below reads the next section only after the
            // current one is fully handled.
            MultipartSection? section = await reader.ReadNextSectionAsync();

            FileStorageResultLists fileResultLists = new();
            List<string> errors = new();
            // Gathers every form field value by name; Dictionary.Add throws ArgumentException if
            // the same field name appears twice.
            Dictionary<string, string?> sectionDictionary = new();
            // Stays Undefined until a FileStorageType field is read. A file part sent before that
            // field is saved with Undefined and fails validation with "Undefined storage type!".
            FileStorageType fileStorageType = FileStorageType.Undefined;

            while (section != null)
            {
                // Sections without a Content-Disposition header are skipped silently.
                ContentDispositionHeaderValue? contentDisposition = section.GetContentDispositionHeader();
                if (contentDisposition != null)
                {
                    if (contentDisposition.IsFormDisposition())
                    {
                        FormMultipartSection? formData = section.AsFormDataSection();
                        ConfiguredTaskAwaitable<string> ob = formData.GetValueAsync().ConfigureAwait(false);
                        string value = await ob;
                        sectionDictionary.Add(formData.Name!, value);

                        // Field name matching ignores case. Enum.TryParse also accepts numeric
                        // strings, and an unparseable value leaves the previously chosen type in
                        // place.
                        if (string.Compare(formData.Name, "FileStorageType", StringComparison.OrdinalIgnoreCase) is 0 &&
                            Enum.TryParse(value, out FileStorageType parsedFileStorageType))
                        {
                            fileStorageType = parsedFileStorageType;
                        }
                    }
                    else if (contentDisposition.IsFileDisposition())
                    {
                        FileMultipartSection? fileSection = section.AsFileSection();
                        if (fileSection is not null)
                        {
                            // The timestamp prefix alone makes the name unique; no archive lookup
                            // is done on this route.
                            string uniqueFileName = this.GetUniqueFileName(fileSection!.FileName);

                            // Uses the storage type known at this point in the stream, so field
                            // order in the request decides where each file goes.
                            SaveFileResult fileResult = await SaveFileAsync(uniqueFileName, fileSection.FileStream, tenantId, fileStorageType);

                            // Both lists are merged for every file, successful or not, so the
                            // summary shows each attempt.
                            fileResultLists.Add(fileResult.NotUploadedFiles, fileResult.UploadedFiles);
                            if (fileResult.IsSuccess)
                            {
                                // Only successful saves add to the totals; failed files add their
                                // error strings instead.
                                totalSizeInBytes += fileResult.LengthInBytes;
                                fileCount++;
                            }
                            else
                            {
                                foreach (FileStorageSaveResult fileNotUploaded in fileResult.NotUploadedFiles)
                                {
                                    errors.AddRange(fileNotUploaded.Errors);
                                }
                            }
                        }
                    }
                }

                section = await reader.ReadNextSectionAsync();
            }

            // A body with no file parts and no errors, for example only form fields, still
            // produces a visible message.
            if (errors.Count == 0 && fileCount == 0)
            {
                errors.Add(partialResources.GetString("No files yet."));
            }

            FileStorageUploadSummaryViewModel fileStorageUploadSummary = new()
            {
                TotalFilesUploaded = fileCount,
                TotalSizeUploadedInBytes = totalSizeInBytes,
                NotUploadedFiles = fileResultLists.NotUploadedFiles,
                UploadedFiles = fileResultLists.UploadedFiles,
                Errors = errors,
                SelectedFileStorageType = fileStorageType
            };
            return fileStorageUploadSummary;
        }



        /// <summary>
        /// Saves each non-empty form file, either as a plain archived file or as an entity file
        /// with transformation and file item, collecting one SaveFileResult per file. On any failed
        /// result or thrown exception it deletes what was stored, deletes file items of this
        /// request, and rethrows the exception if there was one.
        /// </summary>
        public async Task<FileStorageBaseSaveResultViewModel> SaveFilesAsync(FileStorageBaseViewModel model, IFormFileCollection formFiles)
        {
            // Starts with an empty result list, which the rollback below walks to find stored
            // URLs.
            FileStorageBaseSaveResultViewModel fileStorageUploadSummaryViewModel = BuildFileStorageBaseSaveResultViewModel();

            // One parameter object is shared by all files in this call; later steps modify it
            // (extra path, IsOriginal, IsEntityFile), so per-file fields are reset inside the
            // loop.
            FileOptionalParam fileOptionalParam = new()
            {
                UserId = model.UserId,
                RequestId = model.RequestId,
                ReferenceId = model.ReferenceId,
                ReferenceName = model.ReferenceName
            };

            if (model.UseUniqueFilePrefix == true)
            {
                // The list exists only when renaming is requested; it records each upload's
                // original name next to its stored name.
                fileOptionalParam.TransformedFileNames = new List<FileOptionalTransformedFileName>();
            }


            // Counts saved non-empty files; it gates the one-time entity cleanup and the simulated
            // error.
            int counter = 0;
            Exception? exception = null;
            try
            {
                foreach (IFormFile formFile in formFiles)
                {
                    // Zero-length files are skipped entirely and do not advance the counter.
                    if (formFile.Length > 0)
                    {
                        string fileName = formFile.FileName;
                        if (model.UseUniqueFilePrefix == true)
                        {
                            if (!string.IsNullOrEmpty(model.FileTransformationId))
                            {
                                // With a transformation id, the name is checked against the
                                // archive in the merged target folder and gets a " (n)" suffix on
                                // a clash.
                                fileName = this.GetUniqueFilename(formFile.FileName, model.FileStorageType, model.TenantId, model.FileTransformationId, model.ExtraRelativePath, 1);
                            }
                            else
                            {
                                // Without a transformation id only the timestamp prefix is added.
                                fileName = this.GetUniqueFileName(formFile.FileName);
                            }
                            fileOptionalParam!.TransformedFileNames!.Add(new FileOptionalTransformedFileName()
                            {
                                UploadFileName = formFile.FileName,// original
                                NewFileName = fileName
                            });
                        }

                        // Reset per file because SaveFileAndTransformAsync overwrites this
                        // property with the merged path; without the reset a second file would
                        // merge again, "images/stores" plus "images" giving
                        // "images/images/stores".
                        fileOptionalParam.ExtraRelativePath = model.ExtraRelativePath;

                        // Copying into memory leaves the position at the end; the Seek rewinds it,
                        // otherwise SaveFileAsync would copy nothing and report "Stream length is
                        // empty!".
                        using var stream = new MemoryStream();
                        await formFile.CopyToAsync(stream);
                        stream.Seek(0, SeekOrigin.Begin);

                        // Both ids empty means a plain save; any other combination takes the
                        // entity route, which itself rejects an empty EntityId or
                        // FileTransformationId.
                        if (string.IsNullOrEmpty(model.EntityId) && string.IsNullOrEmpty(model.FileTransformationId))
                        {
                            //Save file and archive file
                            SaveFileResult result = await SaveFileAsync(fileName, stream, model.TenantId, model.FileStorageType, fileOptionalParam);
                            fileStorageUploadSummaryViewModel.SaveFileResults.Add(result);
                        }
                        else
                        {
                            //Save file, file transformation, archive file and file item
                            if (model.EntityFilesCleanupBeforeAdd == true && counter == 0)
                            {
                                // Runs only before the first saved file (counter is 0), so
                                // existing items for this entity and transformation are removed
                                // once per request, not once per file.
                                IEnumerable<FileItemGetModel> oldFileItems = this._fileItemService.GetByEntityId(model.TenantId, model.EntityId, model.FileTransformationId);
                                if (oldFileItems != null)
                                {
                                    foreach (FileItemGetModel oldFileItem in oldFileItems)
                                    {
                                        string oldFileItemId = oldFileItem.FileItemId;
                                        // Delete outcomes are not checked; a failed delete does
                                        // not stop the upload.
                                        var oldStatus = await this._fileItemService.DeleteAsync(oldFileItemId);
                                    }
                                }
                            }

                            // Entity save: transformation outputs are stored and one file item is
                            // added, tagged with this request's RequestId for rollback.
                            SaveFileResult result = await SaveFileEntityAsync(fileName, stream, model.TenantId, model.FileStorageType, model.FileTransformationId, model.EntityId, fileOptionalParam);
                            fileStorageUploadSummaryViewModel.SaveFileResults.Add(result);
                        }

                        // Incremented only for non-empty files, so the counter can trail
                        // formFiles.Count.
                        counter++;

                        // Fires only after the last file when every file was non-empty: with three
                        // files, one of them empty, counter stops at 2 and no exception is raised.
                        if (model.SimulateSaveFilesError == true && counter == formFiles.Count)
                        {
                            throw new Exception("Simulated exception in file count: " + counter.ToString());
                        }
                    }
                }
            }
            catch (Exception ex) 
            {
                // Held so the rollback below still runs before the error leaves this method.
                exception = ex;
            }

            // Rollback runs when any result is unsuccessful or an exception was caught; files
            // stored before the failure are removed as well.
            if (fileStorageUploadSummaryViewModel.IsSuccess == false || exception != null)
            {   
                //Delete all saved files
                foreach (SaveFileResult saveFileResult in fileStorageUploadSummaryViewModel.SaveFileResults)
                {
                    foreach (FileStorageSaveResult uploadedFile in saveFileResult.UploadedFiles)
                    {
                        try
                        {
                            // Delete failures are swallowed so one stuck file does not stop
                            // cleanup of the rest.
                            await this.DeleteFileAsync(uploadedFile.FileUrl);
                        }
                        catch
                        {
                            //continue...
                        }
                    }
                }
                
                //Delete all fileitems with requestId
                if (!string.IsNullOrEmpty(model.EntityId) && !string.IsNullOrEmpty(model.FileTransformationId))
                {
                    // File items are found by RequestId, set on every item this call added, so
                    // only this request's items are removed; items deleted by the earlier cleanup
                    // are not brought back.
                    IEnumerable<FileItemGetModel> fileItems = _fileItemService.GetByRequestId(model.RequestId)!;
                    if (fileItems != null)
                    {
                        foreach (FileItemGetModel fileItem in fileItems)
                        {
                            string fileItemId = fileItem.FileItemId;
                            try
                            {
                                var result = await _fileItemService.DeleteAsync(fileItemId);
                            }
                            catch 
                            {
                                //continue...
                            }
                        }
                    }
                }

                //Since there was an error lets raise it to the level where the error should be defined!
                if (exception != null)
                {
                    // Rethrown only after cleanup so the caller sees the original failure.
                    throw exception;
                }
            }

            // Also reached on failure without an exception, in which case the files listed in the
            // results have already been deleted.
            return fileStorageUploadSummaryViewModel;
        }



        /// <summary>
        /// Validates one file, buffers it into memory and passes it to the storage handler. All
        /// problems, including exceptions, come back as NotUploadedFiles entries rather than
        /// throwing; IsOriginal from the optional parameter is copied onto every result.
        /// </summary>
        public async Task<SaveFileResult> SaveFileAsync(string fileName,
                                                        Stream fileStream,
                                                        string tenantId,
                                                        FileStorageType fileStorageType,
                                                        FileOptionalParam? fileOptionalParam = null)
        {
            // Null means defaults, so later reads of IsOriginal never hit null.
            fileOptionalParam = fileOptionalParam ?? new FileOptionalParam();
            SaveFileResult saveFileResult = new SaveFileResult();
            // Every failed check is collected, so one response can list several problems; any
            // error stops the save before the stream is read.
            List<string> paramErrors = ValidateSaveFileParams(fileName, fileStream, tenantId, fileStorageType);
            if (paramErrors.Any())
            {
                saveFileResult.NotUploadedFiles.Add(new FileStorageSaveResult(fileName, paramErrors));
                return saveFileResult;
            }

            try
            {
                // Copies from the stream's current position; callers must rewind first, as the
                // form and transformation routes do.
                var memoryStream = new MemoryStream();
                await fileStream?.CopyToAsync(memoryStream);
                // An empty or already consumed stream is rejected without calling the handler.
                if (memoryStream.Length == 0)
                {
                    saveFileResult.NotUploadedFiles.Add(new FileStorageSaveResult(fileName,  "Stream length is empty!"));
                    return saveFileResult;
                }

                // Size is taken from the buffered copy, not from the source stream, which need not
                // support Length.
                saveFileResult.LengthInBytes = memoryStream.Length;
                FileStorageParam fileStorageParam = new FileStorageParam(tenantId)
                {
                    FileStorageType = fileStorageType,
                    FileName = fileName,
                    Content = memoryStream
                };

                // The handler's result object goes straight into one of the two lists, so its
                // errors and URL reach the caller unchanged.
                var result = await _fileStorageHandler.SaveFileAsync(fileStorageParam, fileOptionalParam);
                if (result.IsSuccess == false)
                {
                    saveFileResult.NotUploadedFiles.Add(result);
                }
                else
                {
                    saveFileResult.UploadedFiles.Add(result);
                }
            }
            catch (Exception ex)
            {
                // Any exception during copy or save becomes a failure entry carrying the exception
                // message.
                saveFileResult.NotUploadedFiles.Add(new FileStorageSaveResult(fileName, "Unexpected error occured! Exception: " + ex.Message));
            }

            //IsOriginal
            foreach (FileStorageSaveResult addedFile in saveFileResult.UploadedFiles)
            {
                // Stamps every result, success or failure, with the caller's IsOriginal flag; the
                // entity route later copies it into the file item's meta data.
                if (fileOptionalParam.IsOriginal == true)
                {
                    addedFile.IsOriginal = true;
                }
            }
            foreach (FileStorageSaveResult addedFile in saveFileResult.NotUploadedFiles)
            {
                if (fileOptionalParam.IsOriginal == true)
                {
                    addedFile.IsOriginal = true;
                }
            }

            return saveFileResult;
        }



        /// <summary>
        /// Runs the transformation named by the id over one file and saves every stream the
        /// executors produce. Input checks return a single failure entry; on success UploadedFiles
        /// holds one entry per stored output, for example an original and its resized copies.
        /// </summary>
        public async Task<SaveFileResult> SaveFileAndTransformAsync(string fileName, 
                                                                     Stream fileStream, 
                                                                     string tenantId, 
                                                                     FileStorageType fileStorageType, 
                                                                     string fileTransformationId, 
                                                                     FileOptionalParam? fileOptionalParam = null)
        {
            SaveFileResult saveFileResult = new SaveFileResult();

            fileOptionalParam = fileOptionalParam ?? new FileOptionalParam();

            // An unknown id is reported as a failure, not an exception.
            FileTransformationReturnModel? fileTransformation = _fileTransformationService.Get(fileTransformationId);
            if (fileTransformation == null)
            {
                saveFileResult.NotUploadedFiles.Add(new FileStorageSaveResult(fileName, $"FileTranformation with id: {fileTransformationId} not found!"));
                return saveFileResult;
            }

            // "photo.JPG" gives "photo" and ".JPG"; "README" has no extension and ".gitignore" has
            // an empty stem, and both are rejected below.
            string fileNameWithOutExtenstion = Path.GetFileNameWithoutExtension(fileName);
            string fileExtension = Path.GetExtension(fileName);
            if (string.IsNullOrEmpty(fileExtension))
            {
                saveFileResult.NotUploadedFiles.Add(new FileStorageSaveResult(fileName, $"File extension is missing!"));
                return saveFileResult;
            }
            if (string.IsNullOrEmpty(fileNameWithOutExtenstion))
            {
                saveFileResult.NotUploadedFiles.Add(new FileStorageSaveResult(fileName, $"File name without extension is missing!"));
                return saveFileResult;
            }

            // Lowercased first so the category lookup and the names the executors get use one
            // casing: ".JPG" becomes ".jpg".
            fileExtension = fileExtension.ToLower();
            FileCategoryType fileCategoryTypeFromExtension = _fileStorageHandler.GetFileCategoryTypeFromExtension(fileExtension);
            // Extensions the handler cannot map to a category are rejected before any executor
            // runs.
            if (fileCategoryTypeFromExtension == FileCategoryType.Undefined)
            {
                saveFileResult.NotUploadedFiles.Add(new FileStorageSaveResult(fileName, $"Undefined file category from extension: {fileExtension}"));
                return saveFileResult;
            }

            // Build the transformation executor params
            FileTransformationExecutorParams executorParams = new FileTransformationExecutorParams()
            {
                FileName = fileName,
                FileTransformation = fileTransformation,
                FileNameWithOutExtension = fileNameWithOutExtenstion,
                FileExtension = fileExtension,
                FileCategoryTypeFromExtension = fileCategoryTypeFromExtension,
                OriginalFileStream = fileStream,
            };

            //Merge extra relative paths
            fileOptionalParam.ExtraRelativePath = GetMergedExtraRelativePaths(fileOptionalParam.ExtraRelativePath, fileTransformation.ExtraRelativePath);
            // The merged path is written back into the caller's object, and IsEntityFile marks
            // every output as an entity file; SaveFilesAsync resets the path per file for this
            // reason.
            fileOptionalParam.IsEntityFile = true; //Set the file as entity file!

            // Becomes true when at least one executor succeeds, even if every save of its outputs
            // then fails.
            bool exucutorFound = false;
            // Sorted with GetItemsInDescendingOrder on every call, so the evaluation order follows
            // that helper's ordering.
            List<IFileTransformationExecutor> transformationExecutors = _fileTransformationExecutors.ToList().GetItemsInDescendingOrder().ToList();
            foreach (IFileTransformationExecutor transformationExecutor in transformationExecutors)
            {
                // Each executor reads the same params, including the original stream; one that
                // reads the stream and then fails leaves the position wherever it stopped.
                var fileTransformationResult = transformationExecutor.Process(executorParams);
                if (fileTransformationResult.IsSuccess)
                {
                    foreach (FileTransformationStream fileTransformationStream in fileTransformationResult.FileTransformationStreams)
                    {
                        // Set on the shared parameter object just before each save, so each stored
                        // output carries its own original flag and the last one stays on the
                        // object afterwards.
                        fileOptionalParam.IsOriginal = fileTransformationStream.IsOriginal;
                        // Rewound because SaveFileAsync copies from the current position; a stream
                        // left at its end would save as empty.
                        fileTransformationStream.Stream.Seek(0, SeekOrigin.Begin);
                        SaveFileResult taskSaveFileResult = await SaveFileAsync(fileTransformationStream.FileName, fileTransformationStream.Stream, tenantId, fileStorageType, fileOptionalParam);

                        if (taskSaveFileResult.IsSuccess)
                        {
                            saveFileResult.UploadedFiles.AddRange(taskSaveFileResult.UploadedFiles);
                        }
                        else
                        {
                            saveFileResult.NotUploadedFiles.AddRange(taskSaveFileResult.NotUploadedFiles);
                            // Adds one general error per failed output on top of the handler's own
                            // per-file errors.
                            saveFileResult.AddExtraError($"Failed to save fileName: {fileName}");
                        }
                    }
                    // Several executors may succeed in turn, and each stores its outputs, unless
                    // one asks to stop.
                    exucutorFound = true;
                }
                // Checked whether or not the executor succeeded, so a failing executor can still
                // end the chain.
                if (fileTransformationResult.StopProcessing == true)
                {
                    break;
                }
            }

            // Reported as both a file failure and a general error so the caller's success check
            // fails.
            if (exucutorFound == false)
            {
                saveFileResult.NotUploadedFiles.Add(new FileStorageSaveResult(fileName, $"No transformation is made"));
                saveFileResult.AddExtraError("No transformation is made!");
            }

            return saveFileResult;
        }



        /// <summary>
        /// Stores a transformed upload and links every stored output to an entity through one new
        /// file item. Both an entity id and a transformation id are required; file item errors are
        /// added as extra errors after the files are already stored.
        /// </summary>
        public async Task<SaveFileResult> SaveFileEntityAsync(string fileName, 
                                                               Stream fileStream, 
                                                               string tenantId, 
                                                               FileStorageType fileStorageType,
                                                               string fileTransformationId,
                                                               string entityId,
                                                               FileOptionalParam? fileOptionalParam = null)
        {
            SaveFileResult saveFileResult = new SaveFileResult();

            // Checked first so nothing is stored for an upload with no entity to attach it to.
            if (string.IsNullOrEmpty(entityId))
            {
                saveFileResult.NotUploadedFiles.Add(new FileStorageSaveResult(fileName, $"EntityId is empty!"));
                return saveFileResult;
            }

            //Save file
            if (!string.IsNullOrEmpty(fileTransformationId))
            {
                //Save file and archive file and process it with FileTransormationExecutor and save it to file item
                saveFileResult = await SaveFileAndTransformAsync(fileName, fileStream, tenantId, fileStorageType, fileTransformationId, fileOptionalParam);
            }
            else
            {
                // A missing transformation id is a failure here; plain saves go through
                // SaveFileAsync directly.
                saveFileResult.NotUploadedFiles.Add(new FileStorageSaveResult(fileName, $"FileTransformationId is empty!"));
                return saveFileResult;
            }

            // The file item is written only when the transformation step fully succeeded; on
            // failure no item exists to point at partly stored outputs.
            if (saveFileResult.IsSuccess)
            {
                // One item per upload, carrying RequestId so a failed batch can find and delete it
                // later.
                FileItemAddModel fileItemAddModel = new FileItemAddModel(tenantId)
                {
                    EntityId = entityId,
                    FileTransformationId = fileTransformationId,
                    FileStorageType = fileStorageType,
                    RequestId = fileOptionalParam?.RequestId,
                };

                foreach (FileStorageSaveResult fileStorageSaveResult in saveFileResult.UploadedFiles)
                {
                    // One meta item per stored output; the original and each variant get their own
                    // URL, size and original flag.
                    FileMetaItemModel fileMetaItemModel = new FileMetaItemModel()
                    {
                        FileMimeType = fileStorageSaveResult.FileMimeType,
                        FileUrl = fileStorageSaveResult.FileUrl,
                        FileContentSizeInBytes = fileStorageSaveResult.FileContentLengthInBytes,
                        IsOriginal = fileStorageSaveResult.IsOriginal
                    };

                    // Width and height are filled only when the handler reported image info.
                    if (fileStorageSaveResult.FileStorageImageInfo != null)
                    {
                        fileMetaItemModel.Width = fileStorageSaveResult.FileStorageImageInfo.Width;
                        fileMetaItemModel.Height = fileStorageSaveResult.FileStorageImageInfo.Height;
                    }

                    //One of the most important property, can be usefull to filter on FileCategoryType
                    fileItemAddModel.FileCategoryType = fileStorageSaveResult.FileCategoryType;

                    // FileCategoryType on the item is overwritten for each output just above, so
                    // the item keeps the last output's category.
                    fileItemAddModel.FileMetaItems.Add(fileMetaItemModel);
                }

                //Save file item
                ServiceStatus? st = await _fileItemService.AddAsync(fileItemAddModel);
                // A null status is treated as a failure too, with its own message.
                if (st != null)
                {
                    if (!st.StatusOk)
                    {
                        saveFileResult.AddExtraError("Fail to add file item! Error InternalErrorMessage: " + st.InternalErrorMessage + ", FriendlyErrorMessage: " + st.FriendlyErrorMessage);
                    }
                }
                else
                {
                    saveFileResult.AddExtraError("Fail to add file item! no status found!");
                }
            }
            else
            {
                // Marks that the file item step was skipped because storing failed.
                saveFileResult.AddExtraError("SaveFileAndTransformAsync failed!");
            }

            return saveFileResult;
        }



        /// <summary>
        /// Returns the handler's result; the delete methods below treat false as a failure and keep
        /// going.
        /// </summary>
        public async Task<bool> DeleteFileAsync(string path)
        {
            bool result = await _fileStorageHandler.DeleteFileAsync(path);
            return result;
        }



        /// <summary>
        /// Removes everything one upload request produced: the archived files for this tenant, then
        /// the file items with this request id. Each delete is tried, and any failure makes the
        /// result false.
        /// </summary>
        public async Task<bool> DeleteFilesByRequestIdAsync(string tenantId, string requestId)
        {
            bool result = true;

            //Delete the uploaded files
            List<FileArchiveItemGetModel>? fileArchiveItems = _fileArchiveItemService.GetByRequestId(requestId, tenantId)?.ToList();
            // A null list from the archive service means nothing to delete, not a failure.
            if (fileArchiveItems != null) 
            {
                // URLs are copied out before the loop so deleting files does not alter the list
                // being enumerated.
                List<string> fileUrlsToDelete = fileArchiveItems.Select(x => x.FileUrl).ToList();
                foreach (string fileUrlToDelete in fileUrlsToDelete)
                {
                    bool isDeleted = await DeleteFileAsync(fileUrlToDelete);
                    if (isDeleted == false)
                    {
                        result = false;
                    }
                }
            }

            //Delete the connected database item
            IEnumerable<FileItemGetModel> fileItems = _fileItemService.GetByRequestId(requestId);
            // File items are looked up by request id alone, not filtered by tenant.
            if (fileItems != null)
            {
                foreach (FileItemGetModel fileItem in fileItems)
                {
                    string fileItemId = fileItem.FileItemId;
                    var serviceStatus = await _fileItemService.DeleteAsync(fileItemId);
                    // A null status counts as success here; only an explicit non-OK status sets
                    // the result to false.
                    if (serviceStatus != null && !serviceStatus.StatusOk)
                    {
                        result = false;
                    }
                }
            }
            return result;
        }



        /// <summary>
        /// Deletes the entity's file items first while collecting their meta item URLs, then
        /// deletes those files. A file is deleted even when removing its item failed, so the URLs
        /// come from the item read before deletion.
        /// </summary>
        public async Task<bool> DeleteFilesByEntityAsync(string tenantId, string entityId, string fileTransformationId)
        {
            bool result = true;

            List<string> fileUrls = new List<string>();
            IEnumerable<FileItemGetModel> fileItems = _fileItemService.GetByEntityId(tenantId, entityId, fileTransformationId);
            if (fileItems != null)
            {
                foreach (FileItemGetModel fileItem in fileItems)
                {
                    string fileItemId = fileItem.FileItemId;
                    // The item object already holds its meta items, so the URLs below remain
                    // available after the database delete.
                    var serviceStatus = await _fileItemService.DeleteAsync(fileItemId);
                    if (serviceStatus != null && !serviceStatus.StatusOk)
                    {
                        result = false;
                    }
                    foreach (FileMetaItemGetModel fileMetaItem in fileItem.FileMetaItems)
                    {
                        fileUrls.Add(fileMetaItem.FileUrl);
                    }
                }
            }

            // Runs after all item deletes; one failing file does not stop the others.
            foreach (string fileUrl in fileUrls)
            {
                bool isDeleted = await DeleteFileAsync(fileUrl);
                if (isDeleted == false)
                {
                    result = false;
                }
            }
            return result;
        }



        /// <summary>
        /// Like DeleteFilesByEntityAsync, but for an explicit list of file item ids.
        /// </summary>
        public async Task<bool> DeleteFilesByFileItemIdsAsync(IEnumerable<string> fileItemIds)
        {
            bool result = true;

            List<string> fileUrls = new List<string>();
            foreach (string fileItemId in fileItemIds)
            {
                FileItemGetModel? fileItem = _fileItemService.Get(fileItemId);
                if (fileItem != null)
                {
                    var serviceStatus = await _fileItemService.DeleteAsync(fileItem.FileItemId);
                    if (serviceStatus != null && !serviceStatus.StatusOk)
                    {
                        result = false;
                    }
                    foreach (FileMetaItemGetModel fileMetaItem in fileItem.FileMetaItems)
                    {
                        fileUrls.Add(fileMetaItem.FileUrl);
                    }
                }
                else
                {
                    // An id with no stored item makes the result false but does not stop the
                    // remaining ids.
                    result = false;
                }
            }

            foreach (string fileUrl in fileUrls)
            {
                bool isDeleted = await DeleteFileAsync(fileUrl);
                if (isDeleted == false)
                {
                    result = false;
                }
            }
            return result;
        }



        /// <summary>
        /// Deletes every archived file found in the folder for this tenant through DeleteFileAsync,
        /// continuing past failures.
        /// </summary>
        public async Task<bool> DeleteArchieveFilesByFolderUrlAsync(string tenantId, string folderUrl)
        {
            bool result = true;
            // Materialized once so the list is fixed before any file is deleted.
            List<string> fileUrls = _fileArchiveItemService.GetByFolderUrl(folderUrl, tenantId).Select(x => x.FileUrl).ToList();

            foreach (string fileUrl in fileUrls)
            {
                bool isDeleted = await DeleteFileAsync(fileUrl);
                if (isDeleted == false)
                {
                    result = false;
                }
            }
            return result;
        }



        /// <summary>
        /// Ids with no archive record or no URL are skipped and do not affect the result; only
        /// failed deletes return false.
        /// </summary>
        public async Task<bool> DeleteArchieveFilesByIdsAsync(IEnumerable<string> fileArchieveIds)
        {
            bool result = true;
            foreach (string fileArchieveId in fileArchieveIds)
            {
                // The null-conditional keeps an unknown id from throwing.
                string? fileArchieveUrl = _fileArchiveItemService.Get(fileArchieveId)?.FileUrl;
                if (fileArchieveUrl != null)
                {
                    bool isDeleted = await DeleteFileAsync(fileArchieveUrl);
                    if (isDeleted == false)
                    {
                        result = false;
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Supplies the extension whitelist used for upload validation and for the extension
        /// strings below.
        /// </summary>
        public IEnumerable<FileValidExtensionModel> FileValidExtensions
        {
            get => _fileStorageHandler.FileValidExtensions;
        }



        /// <summary>
        /// Joined with "," and no spaces, for example ".jpg,.png,.pdf", in the handler's order.
        /// </summary>
        public string GetAllValidExtensions()
        {
            return string.Join(",", FileValidExtensions.Select(x => x.Extension));
        }



        /// <summary>
        /// Returns an empty string, not null, when the category has no extensions.
        /// </summary>
        public string GetValidExtensions(FileCategoryType fileCategoryType)
        {
            List<string> extensions = FileValidExtensions.Where(x => x.FileType == fileCategoryType).Select(x => x.Extension).ToList();
            if (extensions.Any())
            {
                return string.Join(',', extensions);
            }

            return string.Empty;
        }



        /// <summary>
        /// Joins the per-category strings with "," in the order given; an empty category list gives
        /// an empty string.
        /// </summary>
        public string GetValidExtensions(IEnumerable<FileCategoryType> fileCategories)
        {
            string validExtensions = string.Empty;
            foreach (FileCategoryType fileType in fileCategories)
            {
                if (!string.IsNullOrEmpty(validExtensions))
                {
                    validExtensions += ",";
                }
                validExtensions += GetValidExtensions(fileType);
            }
            return validExtensions;
        }



        /// <summary>
        /// Creates a T, fills the dropzone fields (tenant, debug flags, the three folder URLs,
        /// client translations) and returns it. T needs a public parameterless constructor and must
        /// be a FileStorageDropzoneViewModel, otherwise an exception is thrown.
        /// </summary>
        public T BuildDropzoneViewModel<T>(HttpRequest request, string tenantId)
        {
            // Activator.CreateInstance<T> throws if T has no public parameterless constructor.
            T fileViewModel = Activator.CreateInstance<T>()!;
            if (fileViewModel is FileStorageDropzoneViewModel viewModel)
            {
                // The tenant is filled only if the new instance's constructor left it empty.
                if (string.IsNullOrEmpty(viewModel.TenantId))
                {
                    //Make sure tenantId allways is set
                    viewModel.TenantId = tenantId;
                }

                bool showPropertiesInfo = false;
                // Converting StringValues to string joins repeated query values with commas, and
                // gives null when the key is absent.
                string? showprops = (string?)request.Query["showprops"];
                if (showprops != null)
                {
                    // Substring checks: "true", "1" or any value containing them, such as "10",
                    // switch the flag on.
                    if (showprops.Contains("true") || showprops.Contains("1"))
                    {
                        showPropertiesInfo = true;
                    }
                }
                
                bool simulateSaveFilesError = false;
                string? showsavefileerror = (string?)request.Query["simulatesavefileserror"];
                if (showsavefileerror != null)
                {
                    if (showsavefileerror.Contains("true") || showsavefileerror.Contains("1"))
                    {
                        simulateSaveFilesError = true;
                    }
                }

                viewModel.ShowPropertiesInfo = showPropertiesInfo;
                viewModel.SimulateSaveFilesError = simulateSaveFilesError;

                // Built without an extra path, so these point at the tenant's root folders;
                // RefreshDropzoneViewModel can recompute them with a merged path.
                viewModel.FolderUrlPublicFiles = GetFolderUrl(FileStorageType.Public, tenantId);
                viewModel.FolderUrlAdminHiddenFiles = GetFolderUrl(FileStorageType.AdminHidden, tenantId);
                viewModel.FolderUrlAdminHiddenEncryptedFiles = GetFolderUrl(FileStorageType.AdminEncrypted, tenantId);

                //Localization dropzone
                //JsTranslations
                viewModel.JSTranslations = GetDropzoneTranslations(request);


                // The cast through object is needed because the compiler cannot convert the
                // pattern variable back to T directly.
                return (T)(object) viewModel;
            }
            else
            {
                string message = "Object must inherit of FileStorageDropzoneViewModel";
                throw new ArgumentNullException(message);
            }
        }



        /// <summary>
        /// Builds the string table the dropzone script reads, pulling texts from three resource
        /// managers tied to this request's HttpContext.
        /// </summary>
        private Dictionary<string, string> GetDropzoneTranslations(HttpRequest httpRequest)
        {
            ResourceManagerFacade partialManager = ViewLocalizationHelper.GetManager(typeof(DropzoneResources), httpRequest.HttpContext);
            ResourceManagerFacade sharedManager = ViewLocalizationHelper.GetManager(typeof(SharedResources), httpRequest.HttpContext);
            ResourceManagerFacade partialResourcesManager = ViewLocalizationHelper.GetManager(typeof(PartialResources), httpRequest.HttpContext);

            // Keys are the names the client script looks up, so renaming one breaks the matching
            // text on the page; values are the localized strings.
            Dictionary<string, string> translations = new Dictionary<string, string>()
            {
                { "Warning_Nothing_Selected", partialManager.GetString("Warning - Nothing Selected") },
                { "nothing_Selected", partialManager.GetString("nothing is selected") },

                { "Success_Deleted_Files", partialManager.GetString("Success - Deleted Files") },
                { "Success_Delete_Files_Entity", partialManager.GetString("succeeded to delete all files connected to the entity") },
                { "Success_Delete_Files_File_Ids", partialManager.GetString("succeeded to delete files by selected file item ids") },
                { "Error_Deleted_Files", partialManager.GetString("Error - Deleted Files") },
                { "Failed_Delete_Files_File_Ids", partialManager.GetString("failed to delete files by selected file item ids") },
                { "Failed_Delete_Files_Entity", partialManager.GetString("failed to delete files connected to the entity") },

                { "Success_Delete_Archive_Files", partialManager.GetString("Success - Deleted Archive Files") },
                { "Success_Delete_Selected_Archive_Files", partialManager.GetString("succeeded to delete selected archieve files") },
                { "Error_Delete_Archive_Files", partialManager.GetString("Error - Deleted Archive Files!") },
                { "Failed_Delete_Archive_Files_File_Ids", partialManager.GetString("failed to delete files by selected file archive ids") },

                { "Success_Delete_Folder_Files", partialManager.GetString("Success - Deleted Folder Files") },
                { "Success_Delete_Folder_All_Files", partialManager.GetString("succeeded to delete all files in folder") },
                { "Error_Delete_Folder_Files", partialManager.GetString("Error - Deleted Folder Files") },
                { "Failed_Delete_Folder_Files", partialManager.GetString("failed to delete files in folder") },

                { "DeleteAll", sharedManager.GetString("Delete all") },
                { "Delete", sharedManager.GetString("Delete") },
                { "Entity_files", partialManager.GetString("entity files") },
                { "Connected_To", partialManager.GetString("connected to") },
                { "Cancel", sharedManager.GetString("Cancel") },
                { "Confirm", sharedManager.GetString("Confirm") },
                { "Delete_Uploaded_File_FileName", partialManager.GetString("Delete uploaded file with filename:") },
                { "Delete_Uploaded_File_Folder", partialManager.GetString("Delete uploaded files in folder?") },
                { "Selected_Archive_Files", partialManager.GetString("selected archive files?") },
                { "Delete_File", partialManager.GetString("Delete File") },
                { "Succeeded", sharedManager.GetString("Succeeded") },
                { "Failed", sharedManager.GetString("Failed") },
                { "To_Upload_File", partialManager.GetString("to upload file:") },
                { "Size", partialManager.GetString("size") },
                { "Success_Upload_Files", partialManager.GetString("Success - Upload of Files") },
                { "Error_Upload_Files", partialManager.GetString("Error - Upload of Files") },
                { "Upload_Preview_Last_Request", partialManager.GetString("Upload Preview for last Request") },
                { "Delete_Uploaded_Files_Last_Request", partialManager.GetString("Delete Uploaded Files for last Request") },
                { "Success_Delete_All_Files_Last_Request", partialManager.GetString("succeeded to delete all files connected to the request") },
                { "Failed_Delete_All_Files_Last_Request", partialManager.GetString("failed to delete files connected to the request") },
                { "Selected", partialResourcesManager.GetString("selected") },
                { "ToDateString", sharedManager.GetString("ToDateString", "MM/DD/YYYY h:mm a") },
                { "Usages", partialManager.GetString("usages") },
            };

            return translations;
        }



        /// <summary>
        /// Recomputes the three folder URLs from the model's extra path, prefixed with the
        /// transformation's path when the model has both an entity id and a transformation id. A
        /// null model is ignored.
        /// </summary>
        public void RefreshDropzoneViewModel(FileStorageDropzoneViewModel model)
        {
            if (model != null)
            {
                string folderExtraRelativePath = model.ExtraRelativePath;
                string fileTransformationExtraRelativePath = string.Empty;

                //Get the file transformation array and match the route id!
                if (!string.IsNullOrEmpty(model.EntityId) && !string.IsNullOrEmpty(model.FileTransformationId))
                {
                    // An unknown transformation id leaves the transformation path empty, so only
                    // the model's own path is used.
                    FileTransformationReturnModel? fileTransformation = _fileTransformationService.Get(model.FileTransformationId!);
                    if (fileTransformation != null)
                    {
                        fileTransformationExtraRelativePath = fileTransformation.ExtraRelativePath;
                    }
                }

                // Merged and normalized exactly as on upload, so the folder shown matches where
                // files were stored.
                folderExtraRelativePath = GetMergedExtraRelativePaths(folderExtraRelativePath, fileTransformationExtraRelativePath);

                //Check folders if extra one is found!
                model.FolderUrlPublicFiles = GetFolderUrl(FileStorageType.Public, model.TenantId, folderExtraRelativePath);
                model.FolderUrlAdminHiddenFiles = GetFolderUrl(FileStorageType.AdminHidden, model.TenantId, folderExtraRelativePath);
                model.FolderUrlAdminHiddenEncryptedFiles = GetFolderUrl(FileStorageType.AdminEncrypted, model.TenantId, folderExtraRelativePath);
            }
        }



        /// <summary>
        /// Defaults to the public storage type; a summary from a previous upload switches the view
        /// to the type that upload used.
        /// </summary>
        public FileStorageViewModel BuildArchieveViewModel(string tenantId, FileStorageUploadSummaryViewModel? summary = null)
        {
            FileStorageViewModel viewModel = new FileStorageViewModel()
            {
                FileStorageName = FileStorageName,
                FileStorageType = FileStorageType.Public,
                FolderUrlPublicFiles = GetFolderUrl(FileStorageType.Public, tenantId),
                FolderUrlAdminHiddenFiles = GetFolderUrl(FileStorageType.AdminHidden, tenantId),
                FolderUrlAdminHiddenEncryptedFiles = GetFolderUrl(FileStorageType.AdminEncrypted, tenantId),
            };

            if (summary != null)
            {
                viewModel.Summary = summary;
                // Keeps the storage type the user last chose, taken from the multipart form field.
                viewModel.FileStorageType = summary.SelectedFileStorageType;
            }

            return viewModel;
        }



        /// <summary>
        /// Example: tenant1234/images/stores
        /// </summary>
        /// <param name="extraRelativePath"></param>
        /// <param name="fileTransformationExtraRelativePath"></param>
        /// <returns></returns>
        public string GetMergedExtraRelativePaths(string extraRelativePath, string fileTransformationExtraRelativePath)
        {
            //Check the null/empty cases
            if (string.IsNullOrEmpty(extraRelativePath))
            {
                // Null becomes empty so the Replace calls below cannot fail; with an empty request
                // path the transformation path is used alone, and if both are empty the result is
                // "".
                if (extraRelativePath == null)
                {
                    extraRelativePath = string.Empty;
                }
                
                if (!string.IsNullOrEmpty(fileTransformationExtraRelativePath))
                {
                    extraRelativePath = fileTransformationExtraRelativePath;
                }
            }
            else if (!string.IsNullOrEmpty(fileTransformationExtraRelativePath))
            {
                // Identical paths are kept once: "images" and "images" give "images", not
                // "images/images". The comparison is case-sensitive.
                if (string.Compare(fileTransformationExtraRelativePath, extraRelativePath) != 0)
                {
                    //Check if "/" exists in the end/begging
                    string slashMessage = string.Empty;
                    // The transformation path is the prefix; a slash is added only when neither
                    // side has one: "images" and "stores" give "images/stores".
                    if (!fileTransformationExtraRelativePath.EndsWith("/") && !extraRelativePath.StartsWith("/"))
                    {
                        slashMessage = "/";
                    }

                    // When both sides carry a slash one is dropped: "images/" and "/stores" give
                    // "images/stores".
                    if (fileTransformationExtraRelativePath.EndsWith("/") && extraRelativePath.StartsWith("/"))
                    {
                        extraRelativePath = extraRelativePath.Substring(1);
                    }
                    extraRelativePath = fileTransformationExtraRelativePath + slashMessage + extraRelativePath;
                }
            }

            // Normalization starts here and runs on every result, including a path that was not
            // merged.
            extraRelativePath = extraRelativePath.Replace(" ", ""); // Remove spaces
            extraRelativePath = extraRelativePath.Replace(@"\", "/"); // Replace backslash to "/"
            // Two passes collapse runs of up to four slashes: "a////b" becomes "a//b", then "a/b".
            extraRelativePath = extraRelativePath.Replace(@"//", "/"); // Replace doubleslash "//"
            extraRelativePath = extraRelativePath.Replace(@"//", "/"); // Replace doubleslash "//" again

            // Only one leading and one trailing slash are removed, which is enough after the
            // collapse above.
            if (extraRelativePath.EndsWith("/"))
            {
                extraRelativePath = extraRelativePath.Substring(0, extraRelativePath.Length - 1);
            }

            if (extraRelativePath.StartsWith("/"))
            {
                extraRelativePath = extraRelativePath.Substring(1);
            }

            // Spaces are already gone, so Trim only affects other whitespace such as tabs.
            extraRelativePath = extraRelativePath.Trim();
            // Lowercasing first lets "Å" become "å" and then "a". Example: transformation path
            // "Tenant/" with "Bilder\Åre /" gives "Tenant/Bilder\Åre /", then
            // "Tenant/Bilder/Åre/", then "tenant/bilder/are".
            extraRelativePath = extraRelativePath.ToLower(); // all to lower
            extraRelativePath = extraRelativePath.Replace("å", "a"); // aa to a
            extraRelativePath = extraRelativePath.Replace("ä", "a"); // aa to a
            extraRelativePath = extraRelativePath.Replace("ö", "o"); // oo to o

            // Anything outside AllowedCharsInPath is dropped, so "my_photos.v2" becomes
            // "myphotosv2".
            extraRelativePath = RemoveUnwantedCharacters(extraRelativePath, AllowedCharsInPath);
            
            return extraRelativePath;
        }



        /// <summary>
        /// Keeps characters in their original order; the allowed set is scanned linearly for each
        /// input character.
        /// </summary>
        private string RemoveUnwantedCharacters(string input, IEnumerable<char> allowedCharacters)
        {
            var filteredChars = input.ToCharArray()
                                      .Where(c => allowedCharacters.Contains(c))
                                      .ToArray();
            return new string(filteredChars);
        }



        /// <summary>
        /// Returns every problem found, not just the first; an empty list means SaveFileAsync may
        /// proceed.
        /// </summary>
        private List<string> ValidateSaveFileParams(string fileName, 
                                                    Stream fileStream, 
                                                    string tenantId, 
                                                    FileStorageType fileStorageType)
        {
            List<string> errors = new List<string>();
            if (string.IsNullOrEmpty(fileName))
            {
                errors.Add("Filename is empty!");
            }
            if (fileStorageType == FileStorageType.Undefined)
            {
                errors.Add("Undefined storage type!");
            }

            string fileExtension = Path.GetExtension(fileName);
            if (string.IsNullOrEmpty(fileExtension))
            {
                errors.Add("File has no extension!");
            }

            // The upload's extension is lowercased before lookup, so "A.PDF" matches an entry
            // ".pdf", while the whitelist entries are compared exactly as stored.
            List<string> validExtensions = _fileStorageHandler.FileValidExtensions.Select(x => x.Extension).ToList();
            if (!validExtensions.Contains(fileExtension.ToLower()))
            {
                errors.Add("FileExtension not supported! Supported extensions: " + string.Join(", ", validExtensions));
            }

            if (fileStream == null)
            {
                errors.Add("FileStream is empty!");
            }

            if (string.IsNullOrEmpty(tenantId))
            {
                errors.Add("TenantId is empty!");
            }

            return errors;
        }



        /// <summary>
        /// Takes the multipart boundary from the content type, with surrounding quotes removed.
        /// </summary>
        private string GetBoundary(MediaTypeHeaderValue? contentType)
        {
            // An empty or whitespace boundary is rejected below rather than passed to
            // MultipartReader.
            string? boundary = HeaderUtilities.RemoveQuotes(contentType!.Boundary).Value;
            if (string.IsNullOrWhiteSpace(boundary))
            {
                throw new InvalidDataException("Missing content-type boundary.");
            }

            return boundary;
        }



        /// <summary>
        /// Starts with an empty result list so callers can add to SaveFileResults without a null
        /// check.
        /// </summary>
        private FileStorageBaseSaveResultViewModel BuildFileStorageBaseSaveResultViewModel()
        {
            FileStorageBaseSaveResultViewModel fileStorageBaseSaveResultViewModel = new FileStorageBaseSaveResultViewModel()
            {
                SaveFileResults = new List<SaveFileResult>()
            };
            return fileStorageBaseSaveResultViewModel;
        }
    }
}
