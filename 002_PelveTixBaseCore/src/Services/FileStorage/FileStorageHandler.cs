/*
 * Handles saving, reading and deleting files through an injected IFileStorageService, adding name
 * cleanup, extension checks, URL layout by storage type, optional encryption and archive records.
 * SaveFileAsync is the main path. It cleans the name and validates it. It fills a
 * FileStorageSaveResult with MIME type, category, image size and URLs from GetFileUrl. Encrypted
 * content is encrypted before PutAsync writes it, and the result is then recorded through the
 * archive service. GetFileAsync decrypts paths under the encrypted directory, and DeleteFileAsync
 * removes both the stored file and its archive row.
 */
using Azure.Storage.Blobs.Models;
using Microsoft.Extensions.Logging;
using SixLabors.ImageSharp;
using PelveTix.Base.Core.Configuration;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Helpers;
using PelveTix.Base.Core.Models.FileStorage;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.FileArchiveItem;
using PelveTix.Shared.Core.Models.FileStorage;
using PelveTix.Shared.Core.Services;
using PelveTix.Auth.Client.Types.FileStorage;
using PelveTix.Shared.Core.Types;
using FileStorageImageInfo = PelveTix.Shared.Core.Models.FileStorage.FileStorageImageInfo;

namespace PelveTix.Base.Core.Services.FileStorage;

public class FileStorageHandler
{
    private IFileStorageService _fileStorageService;
    private IFileStorageConfigurationHandler _fileStorageConfigurationHandler;
    private IFileArchiveItemService _fileArchiveItemService;
    private IStorage _storage;
    private ILogger<FileValidExtensionModel> _logger;
    private FileStorageEncryptionService _fileStorageEncryptionService;

    /// <summary>
    /// Static, so the list is shared by every instance in the process: it is filled on the first
    /// read of FileValidExtensions and afterwards only changed by AddFileValidExtensions.
    /// </summary>
    private static List<FileValidExtensionModel>? _fileValidExtensions;

    public FileStorageHandler(IFileStorageService fileStorageService,
        IFileStorageConfigurationHandler fileStorageConfigurationHandler, IFileArchiveItemService fileArchiveItemService,
        IStorage storage,
        ILogger<FileValidExtensionModel> logger, FileStorageEncryptionService fileStorageEncryptionService)
    {
        _fileStorageService = fileStorageService;
        _fileStorageConfigurationHandler = fileStorageConfigurationHandler;
        _fileArchiveItemService = fileArchiveItemService;
        _storage = storage;
        _logger = logger;
        _fileStorageEncryptionService = fileStorageEncryptionService;
    }

    public IEnumerable<FileValidExtensionModel> FileValidExtensions
    {
        get
        {
            // Lazy load from _storage.FileValidUploadExtensions; while the cache is non-null the
            // store is not read again, so later changes there are not seen.
            if (_fileValidExtensions == null)
            {
                _fileValidExtensions = _storage.FileValidUploadExtensions.Select(vfs => new FileValidExtensionModel(
                    vfs.FileExtension, vfs.FileCategoryType)
                {
                    Name = vfs.Name
                }).ToList();
            }

            return _fileValidExtensions;
        }
    }
    
    /// <summary>
    /// Replaces the cached list for all instances at once; passing null makes the next read of
    /// FileValidExtensions reload from storage.
    /// </summary>
    public void AddFileValidExtensions(List<FileValidExtensionModel> fileValidExtensions)
    {
        _fileValidExtensions = fileValidExtensions;
    }

    public FileCategoryType GetFileCategoryTypeFromExtension(string extension)
    {
        // Exact, case-sensitive match, so the argument must be in the same form as the stored
        // extensions; SaveFileAsync passes Path.GetExtension of an already lowercased name, such
        // as ".png". An unknown extension yields Undefined, not an error.
        var fileValidExtensionModel = FileValidExtensions.FirstOrDefault(x => x.Extension == extension);
        return fileValidExtensionModel != null ? fileValidExtensionModel.FileType : Shared.Core.Types.FileCategoryType.Undefined;
    }

    public string FileStorageName
    {
        get
        {
            var fileStorageServiceName = _fileStorageService.Name;
            // A null or empty service name falls back to "Undefined"; the uppercased value is the
            // storage name written to the archive and later used to find rows to delete.
            return string.IsNullOrEmpty(fileStorageServiceName) ? "Undefined" : fileStorageServiceName;
        }
    }

    /// <summary>
    /// fileName should contain extension
    /// </summary>
    /// <param name="fileStorageParam"></param>
    /// <returns></returns>
    public async Task<FileStorageSaveResult> SaveFileAsync(FileStorageParam fileStorageParam, FileOptionalParam? fileOptionalParam = null)
    {
        // trim filename
        if(fileStorageParam.FileName != null)
            fileStorageParam.FileName = fileStorageParam.FileName.Trim();

        // Defaults the options so the later reads of TransformedFileNames, IsEntityFile,
        // ExtraRelativePath and the archive identifiers do not hit null.
        if (fileOptionalParam == null)
            fileOptionalParam = new FileOptionalParam();
        
        // Runs after the trim, so a name made only of spaces is rejected here too.
        if (string.IsNullOrEmpty(fileStorageParam.FileName))
        {
            var fileSaveResultError = new FileStorageSaveResult("undefinied filename!")
            {
                Errors = { "null or empty filename!" }
            };
            return fileSaveResultError;
        }

        var originalFileName = fileStorageParam.FileName;
        // Example: "Mitt Foto.JPG" becomes "mitt-foto.jpg". The cleaned name drives the URL,
        // extension and MIME lookups, while originalFileName keeps the trimmed input.
        fileStorageParam.FileName = GetValidFileName(originalFileName);
        // When an earlier step renamed the upload, the entry whose NewFileName equals the incoming
        // name supplies the name the user actually uploaded, which is then reported as
        // OriginalFileName.
        if (fileOptionalParam.TransformedFileNames != null)
        {
            // Append previous filename if this "new" filename was previously changed
            var hasPreviousName = fileOptionalParam.TransformedFileNames.FirstOrDefault(x => x.NewFileName == originalFileName);
            if (hasPreviousName != null)
            {
                originalFileName = hasPreviousName.UploadFileName;
            }
        }
        // Construct save result
        var fileSaveResult = new FileStorageSaveResult(fileStorageParam.FileName);
        // Every problem is collected before returning; any error stops the save before metadata is
        // computed or anything is written, so Content is non-null below.
        var validateFileStorageResult = ValidateFileStorageParam(fileStorageParam);

        if (validateFileStorageResult.Any())
        {
            fileSaveResult.Errors.AddRange(validateFileStorageResult);
            return fileSaveResult;
        }

        fileSaveResult.FileNameWithOutExtension = Path.GetFileNameWithoutExtension(fileStorageParam.FileName);
        fileSaveResult.FileExtension = Path.GetExtension(fileStorageParam.FileName);
        fileSaveResult.FileMimeType = GetContentTypeFromFileName(fileStorageParam.FileName);
        fileSaveResult.FileCategoryType = GetFileCategoryTypeFromExtension(fileSaveResult.FileExtension);
        fileSaveResult.DirectoryUrl = _fileStorageConfigurationHandler.GetDirectoryUrlFromStorageType(fileStorageParam.FileStorageType);
        // Taken before encryption, so this is the plain content length rather than the size of the
        // stored bytes.
        fileSaveResult.FileContentLengthInBytes = fileStorageParam.Content.Length;
        // Uppercased so it equals the storage name DeleteFileAsync passes to the archive.
        fileSaveResult.FileStorageName = FileStorageName.ToUpper();
        fileSaveResult.OriginalFileName = originalFileName;
        fileSaveResult.IsEntityFile = fileOptionalParam.IsEntityFile;
        
        // Check if the file extension represents an image and retrieve info if true
        if (fileSaveResult.FileCategoryType == FileCategoryType.Image)
        {
            // Image-category files must yield dimensions; a null result ends the save with an
            // error before any write.
            var fileInfo = ImageResizeHelper.GetFileInfo(fileStorageParam.Content);
            if (fileInfo != null)
            {
                var fileStorageImageInfo = new FileStorageImageInfo()
                {
                    Height = fileInfo.Height,
                    Width = fileInfo.Width
                };
                fileSaveResult.FileStorageImageInfo = fileStorageImageInfo;
            }
            else
            {
                fileSaveResult.Errors.Add("Image FileInfo is empty!");
                return fileSaveResult;
            }
        }

        // Define file urls
        fileSaveResult.FileUrl = GetFileUrl(fileStorageParam.FileStorageType, fileStorageParam.TenantId, fileStorageParam.FileName, fileOptionalParam.ExtraRelativePath);
        // Both the URL and the name are lowercase here, so the name is found and removed, e.g.
        // "public/t1/a.pdf" with "a.pdf" gives "public/t1/".
        fileSaveResult.FolderUrl = GetFolderUrlFromFilePathAndName(fileSaveResult.FileUrl, fileStorageParam.FileName);

        if (fileStorageParam.FileStorageType == FileStorageType.Public)
        {
            fileSaveResult.PublicFileUrl = GetPublicFileUrl(fileSaveResult.FileUrl);
        }

        // The encrypted bytes replace Content, so PutAsync stores ciphertext; EncryptFileToStream
        // logs and returns null on any failure, which ends the save here.
        if (fileStorageParam.FileStorageType == FileStorageType.Encrypted)
        {
            // Encrypt file stream
            fileStorageParam.Content = EncryptFileToStream(fileStorageParam.FileName, fileStorageParam.Content);
            if (fileStorageParam.Content == null)
            {
                fileSaveResult.Errors.Add("Error when encrypting file! Path: " + fileSaveResult.FileUrl);
                return fileSaveResult;
            }
        }

        // Save file
        var result = await _fileStorageService.PutAsync(fileSaveResult.FileUrl, fileStorageParam.Content,
                    fileSaveResult.FileMimeType);

        // Any result other than Success, including AlreadyExists or Conflict, is reported as an
        // error and the archive step is skipped.
        if (result != Shared.Core.Models.FileStorage.FileStorageResultType.Success)
        {
            fileSaveResult.Errors.Add("Error when saving file! Path: " + fileSaveResult.FileUrl + ", FileStorageResultType: " + Enum.GetName(typeof(FileStorageResultType), result));
        }
        else
        {
            #region Save into archive

            var fileArchiveItemAddModel = new FileArchiveItemAddModel(fileStorageParam.TenantId)
            {
                Data = fileSaveResult,
                UserId = fileOptionalParam.UserId,
                RequestId = fileOptionalParam.RequestId,
                ReferenceId = fileOptionalParam.ReferenceId,
                ReferenceName = fileOptionalParam.ReferenceName
            };
            
            // The archived public URL keeps only what follows the configured application URL, so
            // the archive entry does not carry that base address.
            if (fileStorageParam.FileStorageType == FileStorageType.Public)
            {
                // Replace application url
                fileArchiveItemAddModel.Data.PublicFileUrl = fileArchiveItemAddModel.Data.PublicFileUrl.Replace(_fileStorageConfigurationHandler.GetApplicationUrl(), "");
            }
            
            // A failed archive write adds an error but leaves the stored file in place;
            // SaveEntityId is set from the archive result either way.
            var fileArchiveResult = await _fileArchiveItemService.AddAsync(fileArchiveItemAddModel);
            if (fileArchiveResult.StatusOk == false)
            {
                fileSaveResult.Errors.Add("Error when saving file to archieve!, path: " + fileSaveResult.FileUrl);
            }

            fileSaveResult.SaveEntityId = fileArchiveResult.EntityId;
            #endregion
        }

        // Callers must inspect Errors: the file may be stored even when an archive error is
        // listed.
        return fileSaveResult;
    }

    public async Task<FileStorageData> GetFileAsync(string path)
    {
        var resultStream = await _fileStorageService.GetAsync(path);
        var fileName = Path.GetFileName(path);
        // Decrypt stream if path contains encrypted url
        var encryptedUrl = _fileStorageConfigurationHandler.GetDirectoryUrlFromStorageType(FileStorageType.Encrypted);
        // Only paths under the encrypted directory URL, as GetFileUrl builds them for
        // FileStorageType.Encrypted, are decrypted; others are returned as stored.
        var containsEncType = path.StartsWith(encryptedUrl);
        if (containsEncType)
        {
            // Decryption buffers the whole file and returns null after logging on failure, so
            // Content can be null.
            resultStream = DecryptFileToStream(fileName, resultStream);
        }

        // The MIME type comes from the file name's extension, not from the stored bytes.
        var mimeTypeContent = GetContentTypeFromFileName(fileName);
        return new FileStorageData()
        {
            Path = path, FileName = fileName, Content = resultStream, ContentType = mimeTypeContent
        };
    }

    public async Task<bool> DeleteFileAsync(string path)
    {
        bool success;

        try
        {
            // The bool returned by DeleteAsync is not inspected; only an exception from either
            // call makes the method return false.
            await _fileStorageService.DeleteAsync(path);

            // Delete from archive table FileArchiveItem
            _fileArchiveItemService.Delete(path, FileStorageName.ToUpper());
            success = true;
        }
        catch
        {
            success = false;
        }
        
        return success;
    }




    public string GetContentTypeFromFileName(string fileName)
    {
        string contentType = ContentTypeHelper.GetMimeType(fileName);
        return contentType;
    }

    /// <summary>
    /// True for content a browser shows itself (images, PDF, plain text), so it is sent inline
    /// rather than as a download.
    /// </summary>
    public bool IsInlineMimeType(string contentType)
    {
        // Case-sensitive: "image/png" and "application/pdf" pass, while "Image/PNG" or "text/html"
        // do not.
        return !string.IsNullOrEmpty(contentType)
               && (contentType.StartsWith("image/") || contentType == "application/pdf" || contentType == "text/plain");
    }

    public string? GetFolderUrlFromFilePathAndName(string filePath, string fileName)
    {
        // Null when either input is null or empty; otherwise every occurrence of fileName is
        // removed from filePath.
        if (!string.IsNullOrEmpty(filePath) && !string.IsNullOrEmpty(fileName))
        {
            return filePath.Replace(fileName, "");
        }

        return null;
    }

    public string GetFileUrl(FileStorageType fileStorageType, string tenantId, string fileName, string? tenantExtraPath = null)
    {
        // Undefined has no directory, so it is rejected before any URL is built; an empty tenant
        // or file name also throws.
        if (fileStorageType == FileStorageType.Undefined)
        {
            throw new ArgumentOutOfRangeException(nameof(fileStorageType));
        }

        if (string.IsNullOrEmpty(tenantId))
        {
            throw new ArgumentNullException(nameof(tenantId));
        }

        if (string.IsNullOrEmpty(fileName))
        {
            throw new ArgumentNullException(nameof(fileName));
        }

        string folderUrl = GetFolderUrl(fileStorageType, tenantId, tenantExtraPath);
        if (!folderUrl.EndsWith("/"))
        {
            folderUrl += "/";
        }
        // The whole URL is lowercased, e.g. folder "public/t1/docs/" and name "A.pdf" give
        // "public/t1/docs/a.pdf".
        return $"{folderUrl}{fileName}".ToLower();
    }

    public string GetFolderUrl(FileStorageType fileStorageType, string tenantId, string? tenantExtraPath = null)
    {
        // Joined below without an added separator, so any slash after the directory must come from
        // its configured value.
        string directoryUrl = _fileStorageConfigurationHandler.GetDirectoryUrlFromStorageType(fileStorageType);

        string extraRelativeModuleRootPath = _fileStorageConfigurationHandler.GetExtraRelativeModuleRootPath();
        // The module root segment is optional; when set it is lowercased and given a trailing
        // slash so it joins cleanly with the tenant ID.
        if (!string.IsNullOrEmpty(extraRelativeModuleRootPath))
        {
            extraRelativeModuleRootPath = extraRelativeModuleRootPath.ToLower();

            if (!extraRelativeModuleRootPath.EndsWith("/"))
            {
                extraRelativeModuleRootPath += "/";
            }
        }
            
        // Example: directory "public/", root "mod", tenant "T1" and extra path "Docs" end up as
        // "public/mod/t1/docs/".
        string folderUrl = $"{directoryUrl}{extraRelativeModuleRootPath}{tenantId}/";

        if (!string.IsNullOrEmpty(tenantExtraPath))
        {
            tenantExtraPath = tenantExtraPath.ToLower();

            if (!tenantExtraPath.EndsWith("/"))
            {
                tenantExtraPath += "/";
            }
        }

        if (!string.IsNullOrEmpty(tenantExtraPath))
        {
            folderUrl += $"{tenantExtraPath}";
        }

        // Also lowercases the directory and tenant ID, so the result ends with a slash and holds
        // no uppercase letters.
        folderUrl = folderUrl.ToLower();
        return folderUrl;
    }

    /// <summary>
    /// For publicly availible files.
    /// </summary>
    /// <param name="fileUrl"></param>
    /// <returns></returns>
    public string GetPublicFileUrl(string fileUrl)
    {
        string applicationUrl = _fileStorageConfigurationHandler.GetApplicationUrl();
        // Removes one trailing slash so the join below does not double it.
        if (applicationUrl.EndsWith("/"))
        {
            applicationUrl = applicationUrl.Substring(0, applicationUrl.Length - 1);
        }

        string publicFolderRequestPath = _fileStorageConfigurationHandler.GetPublicFolderRequestPath();

        // Remove leading public dir
        var publicDirectoryUrl = _fileStorageConfigurationHandler.GetDirectoryUrlFromStorageType(FileStorageType.Public);
        // Replace is case-sensitive and GetFileUrl output is lowercase, so the public directory
        // prefix comes off only when its configured value is lowercase too.
        fileUrl = fileUrl.Replace(publicDirectoryUrl, "");
        
        // Example: application URL "host/" becomes "host"; with request path "/files", public
        // directory "public/" and file URL "public/t1/a.png" the result is "host/files/t1/a.png".
        return $"{applicationUrl}{publicFolderRequestPath}/{fileUrl}";
    }

    /// <summary>
    /// Replaces spaces and uses two character resp. locale letters.
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public string GetValidFileName(string fileName)
    {
        // Lowercase letters are mapped first and uppercase ones explicitly, because ToLower runs
        // only at the end. Example: "Å Ö.PNG" becomes "a-o.png"; any other character is kept.
        fileName = fileName.Replace(" ", "-");
        fileName = fileName.Replace("å", "a");
        fileName = fileName.Replace("ä", "a");
        fileName = fileName.Replace("ö", "o");
        fileName = fileName.Replace("Å", "A");
        fileName = fileName.Replace("Ä", "A");
        fileName = fileName.Replace("Ö", "O");
        fileName = fileName.ToLower();
        return fileName;
    }


    public byte[] EncryptFileToByteArray(string fileName, byte[] byteArray)
    {
        // A thrown encryption error is logged and null returned, so callers must check for null
        // despite the return type.
        byte[]? result = null;
        try
        {
            result = _fileStorageEncryptionService.EncryptToByteArray(byteArray);
        }
        catch (Exception e)
        {
            _logger.LogError(e, $"Error when trying to encrypt file byte array with filename: {fileName}");
        }

        return result;
    }


    public Stream EncryptFileToStream(string fileName, Stream stream)
    {
        Stream? resultStream = null;
        try
        {
            // Thrown inside the try, so null or empty input takes the same log-and-return-null
            // path as an encryption failure.
            if (stream == null || stream.Length == 0)
            {
                throw new ArgumentNullException($"EncryptFileToStream failed since empty stream!");
            }
            // Rewinds so the whole content is encrypted wherever an earlier reader left the
            // position; the stream therefore has to be seekable.
            stream.Seek(0, SeekOrigin.Begin);
            var byteArray = BaseConverterHelper.ConvertToByteArray(stream);
            // The content is fully buffered as a byte array, and a new stream over the encrypted
            // bytes replaces the input.
            resultStream = BaseConverterHelper.ConvertToStream(_fileStorageEncryptionService.EncryptToByteArray(byteArray));
        }
        catch (Exception e)
        {
            _logger.LogError(e, $"Error when trying to encrypt file stream with filename: {fileName}");
        }

        return resultStream;
    }

    public byte[] DecryptFileToByteArray(string fileName, byte[] byteArray)
    {
        // A thrown decryption error is logged and null returned, as in EncryptFileToByteArray.
        byte[]? result = null;
        try
        {
            result = _fileStorageEncryptionService.DecryptToByteArray(byteArray);
        }
        catch (Exception e)
        {
            _logger.LogError(e, $"Error when trying to decrypt file byte array with filename: {fileName}");
        }

        return result;
    }


    public Stream DecryptFileToStream(string fileName, Stream stream)
    {
        Stream? resultStream = null;
        try
        {
            // A null stream from the storage service or an empty stored file ends as a logged
            // error and a null result.
            if (stream == null || stream.Length == 0)
            {
                throw new ArgumentNullException($"DecryptFileToStream failed since empty stream!");
            }
            // Rewinds so decryption always starts from the first byte.
            stream.Seek(0, SeekOrigin.Begin);
            var byteArray = BaseConverterHelper.ConvertToByteArray(stream);
            resultStream = BaseConverterHelper.ConvertToStream(_fileStorageEncryptionService.DecryptToByteArray(byteArray));
        }
        catch (Exception e)
        {
            _logger.LogError(e, $"Error when trying to decrypt file stream with filename: {fileName}");
        }

        return resultStream;
    }

    private IEnumerable<string> ValidateFileStorageParam(FileStorageParam fileStorageParam)
    {
        // Each failing check adds one message, so one call can report several problems.
        List<string> errors = new List<string>();
        if (fileStorageParam.Content == null)
        {
            errors.Add("Content is missing!");
        }

        if (string.IsNullOrEmpty(fileStorageParam.FileName))
        {
            errors.Add("FileName is missing!");
        }

        if (fileStorageParam.FileStorageType == FileStorageType.Undefined)
        {
            errors.Add("FileStorageType is undefined!");
        }

        // Runs even when FileName is empty; ValidateExtension then adds its own missing-name
        // message.
        var validateExtensionResult = ValidateExtension(fileStorageParam.FileName);
        if (!validateExtensionResult.StatusOk)
        {
            errors.Add(validateExtensionResult.FriendlyErrorMessage);
        }

        return errors;
    }

    private ServiceStatus ValidateExtension(string fileName)
    {
        string friendlyErrorMessage = "";
        if (string.IsNullOrEmpty(fileName))
        {
            friendlyErrorMessage = "FileExtension validation error! FileName is missing!";
        }
        else
        {
            // Path.GetExtension includes the dot, e.g. ".pdf" for "a.pdf", and the comparison
            // below is exact and case-sensitive.
            var ext = Path.GetExtension(fileName);

            var fileValExt = FileValidExtensions.Any(x => x.Extension == ext);

            if (!fileValExt)
            {
                friendlyErrorMessage = "FileExtension validation error! Extension not found: " + ext;
            }
        }

        // Any message means a failing status carrying it; otherwise a successful status with no
        // errors is returned.
        if (!string.IsNullOrEmpty(friendlyErrorMessage))
        {
            return new ServiceStatus(new List<string> { friendlyErrorMessage });
        }


        return new ServiceStatus(null, true);
    }
}
