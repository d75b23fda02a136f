/*
 * Creates, soft-deletes and reads file items and their meta items through an IStorage that exposes
 * Entity Framework sets. AddAsync validates the model, gets ids from BaseIdHelper for the item and
 * for each meta item, stages every entity, and saves once at the end. DeleteAsync stamps
 * DeletedUtc instead of removing rows, and every read method skips items whose DeletedUtc is set.
 * All reads map entities through GetByDbModel, which queries meta items separately when the
 * navigation was not loaded. Two static helpers recover an uploaded file name from a stored URL
 * and parse comma-separated "WxH" size lists.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Custom.Core.Definitions;
using PelveTix.Custom.Core.Helpers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.FileItem;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Core.Services.FileItems
{
    public class FileItemService : IFileItemService
    {
        private readonly IStorage _storage;
        private readonly IDateTimeProvider _dateTimeProvider;
        /// <summary>
        /// Gives each new entity a friendly id and a unique id, both scoped to a tenant.
        /// </summary>
        private readonly BaseIdHelper _idHelper;

        public FileItemService(IStorage storage, IDateTimeProvider dateTimeProvider, BaseIdHelper idHelper)
        {
            _storage = storage;
            _dateTimeProvider = dateTimeProvider;
            _idHelper = idHelper;
        }

        /// <summary>
        /// Returns the validation errors without touching storage if any rule fails. Otherwise it
        /// returns the new FileItemId as a success status. Entities are only staged until the
        /// single SaveChangesAsync call.
        /// </summary>
        public async Task<ServiceStatus> AddAsync(FileItemAddModel model)
        {
            // This source is never cancelled, so SaveChangesAsync always receives a token that
            // does not fire.
            CancellationTokenSource cancelTokenSource = new CancellationTokenSource();
            CancellationToken cancelToken = cancelTokenSource.Token;

            var errors = new FileItemAddValidator(model).Run();

            if (errors.Any())
                return new ServiceStatus(errors);

            // The friendly id is created first because GenerateUniqueId takes it as an input.
            var fileItemFriendlyId = _idHelper.CreateFriendlyId<BaseIdDefinition.FileItem>(model.TenantId);
            var fileItemId = _idHelper.GenerateUniqueId<BaseIdDefinition.FileItem>(model.TenantId, fileItemFriendlyId);

            var fileItem = new Data.Entities.FileItem(model.TenantId)
            {
                FileItemId = fileItemId,
                EntityId = model.EntityId,
                FileTransformationId = model.FileTransformationId,
                FileStorageType = model.FileStorageType,
                FileCategoryType = model.FileCategoryType,
                CreatedUtc = _dateTimeProvider.Now(),
                ModifiedUtc = _dateTimeProvider.Now(),
                RequestId = model.RequestId
            };

            await _storage.AddAsync(fileItem);

            // Each meta item gets its own tenant-scoped ids and is linked to the parent through
            // fileItemId.
            foreach(var fileMetaItemModel in model.FileMetaItems)
            {
                var fileMetaItemFriendlyId = _idHelper.CreateFriendlyId<BaseIdDefinition.FileMetaItem>(model.TenantId);
                var fileMetaItemId = _idHelper.GenerateUniqueId<BaseIdDefinition.FileMetaItem>(model.TenantId, fileMetaItemFriendlyId);

                var fileMetaItem = new Data.Entities.FileMetaItem(model.TenantId)
                {
                    FileMetaItemId = fileMetaItemId,
                    FileItemId = fileItemId,
                    ContentSizeInBytes = fileMetaItemModel.FileContentSizeInBytes,
                    MimeType = fileMetaItemModel.FileMimeType,
                    FileUrl = fileMetaItemModel.FileUrl,
                    IsOriginal = fileMetaItemModel.IsOriginal,
                    CreatedUtc = _dateTimeProvider.Now(),
                    ModifiedUtc = _dateTimeProvider.Now(),
                };

                // Width and Height are copied only for image items. For any other category they
                // keep the entity's default.
                if(model.FileCategoryType == FileCategoryType.Image)
                {
                    fileMetaItem.Width = fileMetaItemModel.Width;
                    fileMetaItem.Height = fileMetaItemModel.Height;
                }

                await _storage.AddAsync(fileMetaItem);
            }

            // This one save persists the parent item and all of its meta items staged above.
            await _storage.SaveChangesAsync(cancelToken);

            cancelTokenSource.Dispose();

            return new ServiceStatus(fileItemId, true);
        }

        /// <summary>
        /// Soft-deletes an item and its meta items. An item that is missing or already deleted is
        /// not found, so the result is an error status rather than a second deletion.
        /// </summary>
        public async Task<ServiceStatus> DeleteAsync(string fileItemId)
        {
            // Include loads the meta items so they can be stamped in the same save as the parent.
            var dbModel = _storage.FileItems.Include(x => x.FileMetaItems).FirstOrDefault(x => x.FileItemId == fileItemId && x.DeletedUtc == null);

            if (dbModel != null)
            {
                CancellationTokenSource cancelTokenSource = new CancellationTokenSource();
                CancellationToken cancelToken = cancelTokenSource.Token;

               //delete meta items
                if(dbModel.FileMetaItems != null)
                {
                    // Every loaded meta item gets a fresh DeletedUtc, including any that were
                    // already marked deleted.
                    foreach(var fileMetaItem in dbModel.FileMetaItems)
                    {
                        fileMetaItem.DeletedUtc = _dateTimeProvider.Now();
                        fileMetaItem.ModifiedUtc = _dateTimeProvider.Now();
                    }
                }

                // Now() is called separately for each field, so DeletedUtc and ModifiedUtc can
                // differ slightly.
                dbModel.DeletedUtc = _dateTimeProvider.Now();
                dbModel.ModifiedUtc = _dateTimeProvider.Now();

                await _storage.SaveChangesAsync(cancelToken);

                cancelTokenSource.Dispose();

                var status = new ServiceStatus(fileItemId, true);
                status.AddMessage("File Item has been deleted");

                return status;
            }
            else
                return new ServiceStatus(new List<string> { "Could not find the File Item in database" });
        }

        /// <summary>
        /// Returns null, not a status, when the item is missing or soft-deleted. Meta items are not
        /// included in this query, so GetByDbModel loads them itself when the navigation is null.
        /// </summary>
        public FileItemGetModel Get(string fileItemId)
        {
            var dbModel = _storage.FileItems.FirstOrDefault(x => x.FileItemId == fileItemId && x.DeletedUtc == null);

            if (dbModel == null)
                return null;

            var model = GetByDbModel(dbModel);

            return model;
        }

        public IEnumerable<FileItemGetModel> GetByRequestId(string requestId)
        {
            var result = new List<FileItemGetModel>();

            // ToList always yields a list, so a request with no matching items returns an empty
            // result.
            var fileItems = _storage.FileItems.Where(x => x.RequestId == requestId && x.DeletedUtc == null).ToList();

            if(fileItems != null)
            {
                foreach(var dbModel in fileItems)
                {
                    var model = GetByDbModel(dbModel);

                    result.Add(model);
                }
            }

            return result;
        }

        /// <summary>
        /// Tenant, entity and transformation must all match, so the same entity under another
        /// transformation or tenant is left out.
        /// </summary>
        public IEnumerable<FileItemGetModel> GetByEntityId(string tenantId, string entityId, string fileTranformationId)
        {
            var result = new List<FileItemGetModel>();

            var fileItems = _storage.FileItems.Where(x => x.EntityId == entityId && x.TenantId == tenantId && x.FileTransformationId == fileTranformationId && x.DeletedUtc == null).ToList();

            if (fileItems != null)
            {
                foreach (var dbModel in fileItems)
                {
                    var model = GetByDbModel(dbModel);

                    result.Add(model);
                }
            }

            return result;
        }

        /// <summary>
        /// FileTransformation is mapped only when its navigation is loaded. Otherwise it is null
        /// while FileTransformationId is still set. Meta items are copied without a DeletedUtc
        /// filter, so soft-deleted ones appear with their DeletedUtc.
        /// </summary>
        private FileItemGetModel GetByDbModel(Data.Entities.FileItem dbModel)
        {
            var model = new FileItemGetModel(dbModel.TenantId)
            {
                FileItemId = dbModel.FileItemId,
                EntityId = dbModel.EntityId,
                FileTransformationId = dbModel.FileTransformationId,
                FileTransformation = dbModel.FileTransformation == null ? null : new Shared.Core.Models.FileTransformation.FileTransformationBaseModel
                {
                    Name = dbModel.FileTransformation.Name,
                    FileCategoryType = dbModel.FileTransformation.FileCategoryType,
                    ExtraRelativePath = dbModel.FileTransformation.ExtraRelativePath,
                    ImageSizes = GetImageSizesFromString(dbModel.FileTransformation.ImageSizes),
                    ImageResizeModeType = dbModel.FileTransformation.ImageResizeModeType
                },
                FileStorageType = dbModel.FileStorageType,
                FileCategoryType = dbModel.FileCategoryType,
                CreatedUtc = dbModel.CreatedUtc,
                ModifiedUtc = dbModel.ModifiedUtc,
                DeletedUtc = dbModel.DeletedUtc,
                FileMetaItems = dbModel.FileMetaItems?.Select(x => new FileMetaItemGetModel(dbModel.TenantId)
                {
                    FileMetaItemId = x.FileMetaItemId,
                    FileItemId = x.FileItemId,
                    FileUrl = x.FileUrl,
                    ContentSizeInBytes = x.ContentSizeInBytes,
                    MimeType = x.MimeType,
                    IsOriginal = x.IsOriginal,
                    Width = x.Width,
                    Height = x.Height,
                    CreatedUtc = x.CreatedUtc,
                    ModifiedUtc = x.ModifiedUtc,
                    DeletedUtc = x.DeletedUtc
                }).ToList()
            };

            // This fallback runs only when the navigation is null. If the query finds nothing,
            // FileMetaItems stays null rather than becoming an empty list.
            if(dbModel.FileMetaItems == null)
            {
                //try to get it from db
                var fileMetaItems = _storage.FileMetaItems.Where(x => x.FileItemId == dbModel.FileItemId).ToList();

                if(fileMetaItems != null && fileMetaItems.Any())
                {
                    model.FileMetaItems = fileMetaItems.Select(x => new FileMetaItemGetModel(dbModel.TenantId)
                    {
                        FileMetaItemId = x.FileMetaItemId,
                        FileItemId = x.FileItemId,
                        FileUrl = x.FileUrl,
                        ContentSizeInBytes = x.ContentSizeInBytes,
                        MimeType = x.MimeType,
                        IsOriginal = x.IsOriginal,
                        Width = x.Width,
                        Height = x.Height,
                        CreatedUtc = x.CreatedUtc,
                        ModifiedUtc = x.ModifiedUtc,
                        DeletedUtc = x.DeletedUtc
                    }).ToList();
                }
            }

            return model;
        }

        /// <summary>
        /// Example: "files/123456789012345_photo_800x600.jpg" as an Image with size 800 and 600
        /// becomes "123456789012345_photo.jpg" after "_800x600" is removed. The 15-digit first
        /// segment is then stripped, giving "photo.jpg". Non-image files only have the prefix
        /// stripped.
        /// </summary>
        public static string TryGetUploadedFileName(string fileMetaItemUrl, FileCategoryType fileItemCategoryType, int? fileMetaItemWidth = null, int? fileMetaItemHeight = null)
        {
            var r = Path.GetFileName(fileMetaItemUrl);

            if (fileItemCategoryType == FileCategoryType.Image)
            {
                // Replace removes every occurrence of the marker, not just the last one.
                r = r.Replace("_original.", ".");

                if (fileMetaItemWidth != null && fileMetaItemHeight != null)
                {
                    // The size suffix is removed only when both dimensions are given and positive.
                    if (fileMetaItemWidth > 0 && fileMetaItemHeight > 0)
                    {
                        var extractSizeText = $"_{fileMetaItemWidth}x{fileMetaItemHeight}";
                        r = r.Replace(extractSizeText, "");
                    }
                }
            }

            var parts = r.Split('_');

            if (parts.Length > 0)
            {
                var possiblePrefix = parts[0];

                // The prefix is removed only if the first underscore-separated part is exactly 15
                // digits. Replace then removes that text with its underscore wherever it appears.
                if (possiblePrefix.All(char.IsDigit) && possiblePrefix.Length == 15)
                    r = r.Replace($"{possiblePrefix}_", "");
            }

            return r;
        }

        /// <summary>
        /// Example: "800x600,400x300" yields two sizes, 800 by 600 and 400 by 300. Null or empty
        /// input yields an empty list. Entries that do not split into exactly two parts on "x" are
        /// skipped.
        /// </summary>
        private static List<Shared.Core.Models.Image.ImageSize> GetImageSizesFromString(string imageSizes)
        {
            var result = new List<Shared.Core.Models.Image.ImageSize>();

            if (imageSizes != null)
            {
                var texts = imageSizes.Split(',');

                foreach (var text in texts)
                {
                    var parts = text.Split("x");

                    if (parts.Length == 2)
                    {
                        // A part that is not a valid integer makes int.Parse throw, which aborts
                        // the whole mapping.
                        var width = int.Parse(parts[0]);
                        var height = int.Parse(parts[1]);

                        result.Add(new Shared.Core.Models.Image.ImageSize(width, height));
                    }
                }
            }

            return result;
        }
    }
}
