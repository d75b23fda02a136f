/*
 * Adds, soft-deletes and reads file archive records through the IStorage data context, converting
 * between request models, FileArchiveItem entities and FileArchiveItemGetModel results. AddAsync
 * generates an id when none is given, validates the model, persists the entity and returns the id
 * in a ServiceStatus. Both Delete overloads mark a record deleted by setting DeletedUtc and
 * ModifiedUtc rather than removing the row. Every read method filters out rows that have a
 * DeletedUtc, so deleted records stop being returned. All reads pass each entity through
 * GetByDbModel, which also derives the storage type from the file URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Custom.Core.Definitions;
using PelveTix.Custom.Core.Helpers;
using PelveTix.Custom.Core.Services.AddressService;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.FileArchiveItem;
using PelveTix.Shared.Core.Models.FileStorage;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.FileStorageItem
{
    public class FileArchiveItemService : IFileArchiveItemService
    {
        /// <summary>
        /// Entity changes made in this class are persisted only by the SaveChanges or
        /// SaveChangesAsync calls that follow them.
        /// </summary>
        private readonly IStorage _storage;
        /// <summary>
        /// Supplies every timestamp this class writes: CreatedUtc, ModifiedUtc and DeletedUtc.
        /// </summary>
        private readonly IDateTimeProvider _dateTimeProvider;
        private readonly BaseIdHelper _idHelper;
        /// <summary>
        /// Used only in GetByDbModel, to map a stored FileUrl to a storage type on each read.
        /// </summary>
        private readonly IFileStorageConfigurationHandler _fileStorageConfigurationHandler;

        public FileArchiveItemService(IStorage storage, IDateTimeProvider dateTimeProvider, BaseIdHelper idHelper,
            IFileStorageConfigurationHandler fileStorageConfigurationHandler)
        {
            _storage = storage;
            _dateTimeProvider = dateTimeProvider;
            _idHelper = idHelper;
            _fileStorageConfigurationHandler = fileStorageConfigurationHandler;
        }

        /// <summary>
        /// Mutates the passed model: it may set FileArchiveItemId and FriendlyId, and it replaces a
        /// null Data.FileStorageImageInfo, so callers see those values afterwards. On validation
        /// failure nothing is stored and the errors are returned; on success the status carries the
        /// item id.
        /// </summary>
        public async Task<ServiceStatus> AddAsync(FileArchiveItemAddModel model)
        {
            // The token only feeds SaveChangesAsync; nothing in this method cancels the source,
            // and it is disposed after the save.
            var cancelTokenSource = new CancellationTokenSource();
            var token = cancelTokenSource.Token;

            // An id is generated only when the caller left it null or empty; a caller-supplied id
            // is kept and FriendlyId is then left as the caller set it.
            if (string.IsNullOrEmpty(model.FileArchiveItemId))
            {
                // The friendly id is created first because GenerateUniqueId takes it as input, and
                // both are scoped to the model's TenantId.
                var friendlyId = _idHelper.CreateFriendlyId<BaseIdDefinition.FileArchiveItem>(model.TenantId);
                model.FileArchiveItemId = _idHelper.GenerateUniqueId<BaseIdDefinition.FileArchiveItem>(model.TenantId, friendlyId);
                model.FriendlyId = friendlyId;
            }

            // Validation runs after id generation, so the model it checks already carries the id
            // that will be stored.
            var validator = new FileArchiveItemAddValidator(model);
            var validationErrors = validator.Run().ToList();
            if (validationErrors.Any())
            {
                return new ServiceStatus(validationErrors);
            }

            // Width and height are read from this object in the entity below, so a null value is
            // swapped for a default instance and the stored dimensions take that instance's
            // default values.
            if (model.Data.FileStorageImageInfo == null)
            {
                model.Data.FileStorageImageInfo = new FileStorageImageInfo();
            }

            // CreatedUtc and ModifiedUtc come from two separate Now() calls, so they are not
            // guaranteed to be identical.
            await _storage.AddAsync(new FileArchiveItem(model.TenantId)
            {
                FileArchiveItemId = model.FileArchiveItemId,
                FriendlyId = model.FriendlyId,
                ExternalId = model.ExternalId,
                FileName = model.Data.FileName,
                FileUrl = model.Data.FileUrl,
                FileCategoryType = model.Data.FileCategoryType,
                FileMimeType = model.Data.FileMimeType,
                FileNameWithOutExtension = model.Data.FileNameWithOutExtension,
                FileExtension = model.Data.FileExtension,
                DirectoryUrl = model.Data.DirectoryUrl,
                FileContentLengthInBytes = model.Data.FileContentLengthInBytes,
                IsOriginal = model.Data.IsOriginal,
                FileStorageImageInfoWidth = model.Data.FileStorageImageInfo.Width,
                FileStorageImageInfoHeight = model.Data.FileStorageImageInfo.Height,
                PublicFileUrl = model.Data.PublicFileUrl,
                FileStorageName = model.Data.FileStorageName,
                OriginalFileName = model.Data.OriginalFileName,
                CreatedUtc = _dateTimeProvider.Now(),
                ModifiedUtc = _dateTimeProvider.Now(),
                UserId = model.UserId,
                RequestId = model.RequestId,
                ReferenceId = model.ReferenceId,
                ReferenceName = model.ReferenceName,
                FolderUrl = model.Data.FolderUrl,
                IsEntityFile = model.Data.IsEntityFile
            });

            // The new row is only written here; the id returned below was set on the model
            // earlier, not assigned by the database.
            await _storage.SaveChangesAsync(token);
            cancelTokenSource.Dispose();

            return new ServiceStatus(model.FileArchiveItemId, true);
        }

        /// <summary>
        /// Finds the first not-yet-deleted record whose FileUrl and FileStorageName both match.
        /// Success is signalled by an empty Errors list; when no live match exists, one error
        /// message is returned and nothing is saved.
        /// </summary>
        public ServerResponse Delete(string fileUrl, string fileStorageName)
        {
            var response = new ServerResponse();

            var entity = _storage.FileArchiveItems.FirstOrDefault(x => x.FileUrl == fileUrl && x.FileStorageName == fileStorageName && x.DeletedUtc == null);
            if (entity == null)
            {
                response.Errors.Add("Entity could not be found, or it might have been deleted");
                return response;
            }
            if (entity.DeletedUtc != null) return response;

            // One timestamp is reused so DeletedUtc and ModifiedUtc match exactly.
            var currentDateTime = _dateTimeProvider.Now();

            entity.DeletedUtc = currentDateTime;
            entity.ModifiedUtc = currentDateTime;
            _storage.SaveChanges();
            return response;
        }

        /// <summary>
        /// The lookup here ignores DeletedUtc, so an already-deleted record is still found, and the
        /// next check returns an empty, successful response without changing its timestamps; a
        /// repeated call is therefore a no-op.
        /// </summary>
        public ServerResponse Delete(string fileArchiveItemId)
        {
            var response = new ServerResponse();

            var entity = _storage.FileArchiveItems.FirstOrDefault(x => x.FileArchiveItemId == fileArchiveItemId);
            if (entity == null)
            {
                response.Errors.Add("Entity could not be found, or it might have been deleted");
                return response;
            }
            if (entity.DeletedUtc != null) return response;

            var currentDateTime = _dateTimeProvider.Now();

            entity.DeletedUtc = currentDateTime;
            entity.ModifiedUtc = currentDateTime;
            _storage.SaveChanges();
            return response;
        }

        /// <summary>
        /// Returns null both when the id is unknown and when the record has been soft-deleted.
        /// </summary>
        public FileArchiveItemGetModel Get(string fileArchiveItemId)
        {
            var model =
                _storage.FileArchiveItems.FirstOrDefault(x =>
                    x.FileArchiveItemId == fileArchiveItemId && x.DeletedUtc == null);
            return model != null ? GetByDbModel(model) : null;
        }

        /// <summary>
        /// Matches on request id and tenant together; ToList runs the query before mapping, and
        /// with no matches an empty list is returned.
        /// </summary>
        public IEnumerable<FileArchiveItemGetModel> GetByRequestId(string requestId, string tenantId)
        {
            var output = new List<FileArchiveItemGetModel>();
            var models = _storage.FileArchiveItems.Where(x => x.RequestId == requestId && x.TenantId == tenantId && x.DeletedUtc == null).ToList();
            if (models != null)
            {
                foreach (var model in models)
                {
                    output.Add(GetByDbModel(model));
                }
            }
            return output;
        }
        /// <summary>
        /// Same pattern as GetByRequestId, keyed on UserId within the tenant.
        /// </summary>
        public IEnumerable<FileArchiveItemGetModel> GetByUserId(string userId, string tenantId)
        {
            var output = new List<FileArchiveItemGetModel>();
            var models = _storage.FileArchiveItems.Where(x => x.UserId == userId && x.TenantId == tenantId && x.DeletedUtc == null).ToList();
            if (models != null)
            {
                foreach (var model in models)
                {
                    output.Add(GetByDbModel(model));
                }
            }
            return output;
        }
        /// <summary>
        /// Same pattern, keyed on ReferenceId within the tenant.
        /// </summary>
        public IEnumerable<FileArchiveItemGetModel> GetByReferenceId(string referenceId, string tenantId)
        {
            var output = new List<FileArchiveItemGetModel>();
            var models = _storage.FileArchiveItems.Where(x => x.ReferenceId == referenceId && x.TenantId == tenantId && x.DeletedUtc == null).ToList();
            if (models != null)
            {
                foreach (var model in models)
                {
                    output.Add(GetByDbModel(model));
                }
            }
            return output;
        }

        /// <summary>
        /// Same pattern, keyed on an exact FolderUrl match within the tenant.
        /// </summary>
        public IEnumerable<FileArchiveItemGetModel> GetByFolderUrl(string folderUrl, string tenantId)
        {
            var output = new List<FileArchiveItemGetModel>();
            var models = _storage.FileArchiveItems.Where(x => x.FolderUrl == folderUrl && x.TenantId == tenantId && x.DeletedUtc == null).ToList();
            if (models != null)
            {
                foreach (var model in models)
                {
                    output.Add(GetByDbModel(model));
                }
            }

            return output;
        }

        /// <summary>
        /// Copies entity fields into the read model; ModifiedUtc and DeletedUtc are not copied, and
        /// image size stays as the flat width and height fields.
        /// </summary>
        private FileArchiveItemGetModel GetByDbModel(FileArchiveItem dbModel)
        {
            var model = new FileArchiveItemGetModel
            {
                FileArchiveItemId = dbModel.FileArchiveItemId,
                FriendlyId = dbModel.FriendlyId,
                ExternalId = dbModel.ExternalId,
                FileName = dbModel.FileName,
                FileUrl = dbModel.FileUrl,
                FileCategoryType = dbModel.FileCategoryType,
                FileMimeType = dbModel.FileMimeType,
                FileNameWithOutExtension = dbModel.FileNameWithOutExtension,
                FileExtension = dbModel.FileExtension,
                DirectoryUrl = dbModel.DirectoryUrl,
                FileContentLengthInBytes = dbModel.FileContentLengthInBytes,
                IsOriginal = dbModel.IsOriginal,
                FileStorageImageInfoWidth = dbModel.FileStorageImageInfoWidth,
                FileStorageImageInfoHeight = dbModel.FileStorageImageInfoHeight,
                PublicFileUrl = dbModel.PublicFileUrl,
                FileStorageName = dbModel.FileStorageName,
                OriginalFileName = dbModel.OriginalFileName,
                UserId = dbModel.UserId,
                RequestId = dbModel.RequestId,
                ReferenceId = dbModel.ReferenceId,
                ReferenceName = dbModel.ReferenceName,
                CreatedUtc = dbModel.CreatedUtc,
                FolderUrl = dbModel.FolderUrl,
                IsEntityFile = dbModel.IsEntityFile
            };
            // FileStorageType is not stored on the entity; it is recomputed from FileUrl each time
            // a record is read.
            model.FileStorageType = _fileStorageConfigurationHandler.GetStorageTypeFromUrl(dbModel.FileUrl);

            return model;
        }
    }
}
