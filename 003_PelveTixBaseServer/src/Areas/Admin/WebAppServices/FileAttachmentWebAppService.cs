using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Caching.Memory;
using PelveTix.Auth.Client.Types.FileStorage;
using PelveTix.Base.Server.Areas.Admin.Interfaces;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileAttachment;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileStorage;
using PelveTix.Shared.Core.Models.FileAttachment;
using PelveTix.Shared.Core.Services.CustomFieldFile;
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

/// <summary>
/// Builds the file attachment panel of an entity: its original files (one item each), grouped as
/// the group type says, with the file categories as filter values.
/// </summary>
public class FileAttachmentWebAppService
{
    /// <summary>
    /// How long a model built with cached set is reused for the same arguments.
    /// </summary>
    private static readonly TimeSpan CachedModelLifetime = TimeSpan.FromMinutes(1);

    private readonly IFileStorageFetchWebAppService _fileStorageFetchWebAppService;
    private readonly ICustomFieldFileTransformationManager _customFieldFileTransformationManager;
    private readonly IMemoryCache _memoryCache;

    public FileAttachmentWebAppService(IFileStorageFetchWebAppService fileStorageFetchWebAppService, ICustomFieldFileTransformationManager customFieldFileTransformationManager, IMemoryCache memoryCache)
    {
        _fileStorageFetchWebAppService = fileStorageFetchWebAppService;
        _customFieldFileTransformationManager = customFieldFileTransformationManager;
        _memoryCache = memoryCache;
    }

    /// <summary>
    /// The tenant is overrideTenantId when given (embedded use), otherwise the request's active
    /// tenant. With a token the file links go through the embed endpoint, which checks it. An
    /// entity type without a file transformation gives an empty panel.
    /// </summary>
    public FileAttachmentViewModel CreateModel(string entityId, string customFieldEntityId,
                                               FileAttachmentListTypeEnum listType,
                                               FileAttachmentGroupTypeEnum groupType,
                                               bool hidePreviewImageInfo = false,
                                               bool hideFileUsages = false,
                                               bool activateFileFilters = false,
                                               HttpContext? httpContext = null,
                                               DisplayTooltipSettings? displayTooltipSettings = null,
                                               string? overrideTenantId = null,
                                               bool cached = false,
                                               string? token = null)
    {
        var tenantId = overrideTenantId ?? (httpContext != null ? httpContext.GetActiveTenantIdCookie() : null);
        var serverAddress = httpContext != null ? ServerAddressHelper.GetServerAddress(httpContext.Request) : string.Empty;

        if (!cached)
        {
            return BuildModel(entityId, customFieldEntityId, listType, groupType, hidePreviewImageInfo, hideFileUsages, activateFileFilters, displayTooltipSettings, tenantId, serverAddress, token);
        }

        var cacheKey = string.Join("|", nameof(FileAttachmentWebAppService), tenantId, entityId, customFieldEntityId, listType, groupType,
            hidePreviewImageInfo, hideFileUsages, activateFileFilters, serverAddress, token,
            string.Join(",", displayTooltipSettings?.HtmlTitleDefinitions ?? Enumerable.Empty<string>()));

        return _memoryCache.GetOrCreate(cacheKey, entry =>
        {
            entry.AbsoluteExpirationRelativeToNow = CachedModelLifetime;
            return BuildModel(entityId, customFieldEntityId, listType, groupType, hidePreviewImageInfo, hideFileUsages, activateFileFilters, displayTooltipSettings, tenantId, serverAddress, token);
        })!;
    }

    private FileAttachmentViewModel BuildModel(string entityId, string customFieldEntityId,
                                               FileAttachmentListTypeEnum listType,
                                               FileAttachmentGroupTypeEnum groupType,
                                               bool hidePreviewImageInfo,
                                               bool hideFileUsages,
                                               bool activateFileFilters,
                                               DisplayTooltipSettings? displayTooltipSettings,
                                               string? tenantId,
                                               string serverAddress,
                                               string? token)
    {
        var model = new FileAttachmentViewModel
        {
            ListType = listType,
            GroupType = groupType,
            IsEmbedded = !string.IsNullOrEmpty(token),
            HidePreviewImageInfo = hidePreviewImageInfo,
            HideFileUsages = hideFileUsages,
            ActivateFileFilters = activateFileFilters
        };

        var transformationResult = _customFieldFileTransformationManager.GetCustomFieldFileTransformationByEntity(customFieldEntityId);
        if (string.IsNullOrEmpty(tenantId) || string.IsNullOrEmpty(entityId) || !transformationResult.IsValid)
        {
            return model;
        }

        var files = _fileStorageFetchWebAppService
            .GetFilesByEntityId(serverAddress, tenantId, entityId, transformationResult.Data.FileTransformationId, displayTooltipSettings: displayTooltipSettings)
            .Where(x => x.IsOriginal);

        foreach (var file in files)
        {
            var filterValue = new FileAttachmentItemFilterValue
            {
                Value = file.FileCategoryType.ToString(),
                Name = file.FileCategoryTypeName,
                Description = file.FileCategoryTypeDescription
            };

            model.List.Add(new FileAttachmentItemViewModel
            {
                EntityId = file.EntityId,
                Url = GetFileUrl(file, serverAddress, tenantId, token),
                Name = file.FileName,
                FileCategoryType = file.FileCategoryType,
                IsImage = file.IsImage,
                FileExtension = file.FileExtension,
                FileCategoryTypeName = file.FileCategoryTypeName,
                HtmlTitle = file.HtmlTitle,
                ThumbImageUrl = file.FileImageThumbUrl,
                NumOfDependencies = file.NumOfDependencies,
                IsInlineMimeType = file.IsInlineMimeType,
                FilterValue = activateFileFilters ? filterValue : null
            });

            if (activateFileFilters)
            {
                model.FilterValues.TryAdd(filterValue.Value, filterValue);
            }
        }

        model.GroupList = GroupItems(model.List, groupType);

        return model;
    }

    /// <summary>
    /// FileCategory: one group per file category. Images: images first, then the other files.
    /// Cards: all files in one group.
    /// </summary>
    private static List<FileGroupAttachmentItemViewModel> GroupItems(List<FileAttachmentItemViewModel> items, FileAttachmentGroupTypeEnum groupType)
    {
        switch (groupType)
        {
            case FileAttachmentGroupTypeEnum.FileCategory:
                return items
                    .GroupBy(x => x.FileCategoryType)
                    .OrderBy(x => x.Key)
                    .Select(x => new FileGroupAttachmentItemViewModel
                    {
                        Name = x.First().FileCategoryTypeName,
                        GroupSource = x.Key.ToString(),
                        List = x.ToList()
                    })
                    .ToList();
            case FileAttachmentGroupTypeEnum.Images:
                return items
                    .GroupBy(x => x.IsImage)
                    .OrderByDescending(x => x.Key)
                    .Select(x => new FileGroupAttachmentItemViewModel
                    {
                        Name = x.Key ? "Images" : "Files",
                        GroupSource = x.Key ? nameof(FileAttachmentGroupTypeEnum.Images) : "Files",
                        List = x.ToList()
                    })
                    .ToList();
            default:
                return items.Count == 0
                    ? new List<FileGroupAttachmentItemViewModel>()
                    : new List<FileGroupAttachmentItemViewModel>
                    {
                        new FileGroupAttachmentItemViewModel { Name = string.Empty, GroupSource = groupType.ToString(), List = items.ToList() }
                    };
        }
    }

    /// <summary>
    /// Embedded panels fetch through the embed endpoint with the token; S3 files by their public
    /// address; other files through the file handler.
    /// </summary>
    private string GetFileUrl(FileStorageFileViewModel file, string serverAddress, string tenantId, string? token)
    {
        if (!string.IsNullOrEmpty(token))
        {
            return $"{serverAddress.TrimEnd('/')}/Admin/Embed/GetFile?filePath={Uri.EscapeDataString(file.FileUrl ?? string.Empty)}" +
                   $"&tenantId={Uri.EscapeDataString(tenantId)}&token={Uri.EscapeDataString(token)}";
        }

        return file.FileStorageType.Equals(FileStorageType.AwsS3StorageFile)
            ? _fileStorageFetchWebAppService.GetPublicUrl(file.FileUrl)
            : file.FileGetUrl;
    }
}
