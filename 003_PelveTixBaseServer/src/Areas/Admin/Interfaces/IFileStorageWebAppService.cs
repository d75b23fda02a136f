/*
 * Declares the write and management side of file storage. It builds unique file names and folder
 * URLs, and it saves streams or form files, optionally transformed or bound to an entity. Files
 * can be deleted by entity, item ids, path, archive folder or request. It also exposes valid
 * extensions and builds the dropzone and archive view models. Saves return result models, while
 * every delete returns a Task of bool. SaveFilesAsync and GetValidExtensions each have two
 * overloads, splitting stream input from form files and one category from many.
 */
using Microsoft.AspNetCore.Http;
using PelveTix.Auth.Client.Types.FileStorage;
using PelveTix.Base.Core.Models.FileStorage;
using PelveTix.Base.Server.Areas.Admin.Models;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileStorage;
using PelveTix.Shared.Core.Models.FileTransformation;
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Interfaces;

public interface IFileStorageWebAppService
{
    string FileStorageName { get; }
    string GetUniqueFileName(string originalFileName);
    /// <summary>
    /// Unlike the single-argument overload above, this one also takes storage type, tenant,
    /// transformation id and extra relative path, plus an optional counter that defaults to 1.
    /// </summary>
    string GetUniqueFilename(string originalFileName, FileStorageType fileStorageType, string tenantId, string fileTransformationId, string fileExtraRelativePath, int counter = 1);
    string GetFolderUrl(FileStorageType fileStorageType, string tenantId, string tenantExtraPath = null);
    Task<FileStorageUploadSummaryViewModel> SaveFilesAsync(Stream fileStream, string contentType, string tenantId, ResourceManagerFacade partialResources);
    Task<FileStorageBaseSaveResultViewModel> SaveFilesAsync(FileStorageBaseViewModel model, IFormFileCollection formFiles);
    Task<SaveFileResult> SaveFileAsync(string fileName, Stream fileStream, string tenantId, FileStorageType fileStorageType, FileOptionalParam fileOptionalParams = null);
    Task<SaveFileResult> SaveFileAndTransformAsync(string fileName, Stream fileStream, string tenantId, FileStorageType fileStorageType, string fileTransformationId, FileOptionalParam fileOptionalParam = null);
    Task<SaveFileResult> SaveFileEntityAsync(string fileName, Stream fileStream, string tenantId, FileStorageType fileStorageType, string fileTransformationId, string entityId, FileOptionalParam fileOptionalParam = null);
    Task<bool> DeleteFilesByEntityAsync(string tenantId, string entityId, string fileTransformationId);
    Task<bool> DeleteFilesByFileItemIdsAsync(IEnumerable<string> fileItemIds);
    Task<bool> DeleteFileAsync(string path);
    Task<bool> DeleteArchieveFilesByFolderUrlAsync(string tenantId, string folderUrl);
    Task<bool> DeleteArchieveFilesByIdsAsync(IEnumerable<string> fileArchieveIds);
    Task<bool> DeleteFilesByRequestIdAsync(string tenantId, string requestId);
    IEnumerable<FileValidExtensionModel> FileValidExtensions { get; }
    string GetAllValidExtensions();
    string GetValidExtensions(FileCategoryType fileCategoryType);
    string GetValidExtensions(IEnumerable<FileCategoryType> fileCategories);
    /// <summary>
    /// The return type is generic, so the caller chooses which view model type is built from the
    /// request and tenant.
    /// </summary>
    T BuildDropzoneViewModel<T>(HttpRequest request, string tenantId);
    void RefreshDropzoneViewModel(FileStorageDropzoneViewModel model);
    FileStorageViewModel BuildArchieveViewModel(string tenantId, FileStorageUploadSummaryViewModel summary = null);
    string GetMergedExtraRelativePaths(string extraRelativePath, string fileTransformationExtraRelativePath);
    IEnumerable<string> GetHtmlTitleDefinitionTitles();
}
