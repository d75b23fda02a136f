/*
 * Stores and reads file transformation definitions through IStorage: name, category, extra
 * relative path, image sizes and resize mode. AddAsync validates the model, builds ids with
 * BaseIdHelper, writes the entity with timestamps and saves. Get and GetByName look up rows that
 * are not soft-deleted and map them to return models. Image sizes are stored as one
 * comma-separated string of WIDTHxHEIGHT pairs. CreateImageSizesAsString writes that string and
 * GetImageSizesFromString reads it, so the two formats must stay in step.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Custom.Core.Definitions;
using PelveTix.Custom.Core.Helpers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.FileTransformation;
using PelveTix.Shared.Core.Models.Image;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.FileTransformations
{
    public class FileTransformationService : IFileTransformationService
    {
        
        private IStorage _storage;
        private IDateTimeProvider _dateTimeProvider;
        private readonly BaseIdHelper _idHelper;

        public FileTransformationService(IStorage storage, IDateTimeProvider dateTimeProvider, BaseIdHelper idHelper)
        {
            _storage = storage;
            _dateTimeProvider = dateTimeProvider;
            _idHelper = idHelper;
        }

        public async Task<ServiceStatus> AddAsync(FileTransformationAddModel model)
        {
            var errors = ValidateAdd(model);
            if (errors.Any())
            {
                // Validation errors come back inside a ServiceStatus instead of being thrown, and
                // nothing is stored.
                return new ServiceStatus(errors);
            }
            // The token comes from a local source that nothing cancels. It is disposed after the
            // save.
            CancellationTokenSource cancelTokenSource = new CancellationTokenSource();
            CancellationToken ct = cancelTokenSource.Token;

            // Every transformation is created under this fixed tenant id, which both id helper
            // calls receive.
            var tenantId = "PelveTix_Base_Tenant_PelveTixCompany";

            // The friendly id is made first and passed to GenerateUniqueId. Its result is the id
            // stored and returned.
            var baseFriendlyId = _idHelper.CreateFriendlyId<BaseIdDefinition.FileTransformation>(tenantId, null);
            var fileTranformationId = _idHelper.GenerateUniqueId<BaseIdDefinition.FileTransformation>(tenantId, baseFriendlyId);

            // CreatedUtc and ModifiedUtc come from two separate Now() calls, so they can differ
            // slightly.
            await _storage.AddAsync(new Data.Entities.FileTransformation()
            {
                FileTransformationId = fileTranformationId,
                Name = model.Name,
                FileCategoryType = model.FileCategoryType,
                ExtraRelativePath = model.ExtraRelativePath,
                ImageSizes = CreateImageSizesAsString(model.ImageSizes),
                ImageResizeModeType = model.ImageResizeModeType,
                CreatedUtc = _dateTimeProvider.Now(),
                ModifiedUtc = _dateTimeProvider.Now(),
            });

            await _storage.SaveChangesAsync(ct);

            cancelTokenSource.Dispose();

            // On success the new id travels back inside the status.
            return new ServiceStatus(fileTranformationId, true);
        }
        
        public FileTransformationReturnModel Get(string fileTranformationId)
        {
            // Rows with DeletedUtc set count as deleted and are skipped. Returns null when nothing
            // matches.
            var fileTransformation = _storage.FileTransformations.FirstOrDefault(x => x.FileTransformationId == fileTranformationId && x.DeletedUtc == null);

            if (fileTransformation != null)
            {
                return GetByDbModel(fileTransformation);
            }
            
            return null;
        }

        public FileTransformationReturnModel GetByName(string name)
        {
            // The shown code does not make names unique, so this returns the first matching
            // undeleted row the query yields.
            var fileTransformation = _storage.FileTransformations.FirstOrDefault(x => x.Name == name && x.DeletedUtc == null);

            if (fileTransformation != null)
            {
                return GetByDbModel(fileTransformation);
            }

            return null;
        }

        /// <summary>
        /// Parses the stored size string. Example: "800x600,100x100" gives two sizes. Null or empty
        /// input gives an empty list. A part that does not split into exactly two pieces is
        /// skipped, but a non-numeric side makes int.Parse throw.
        /// </summary>
        public static List<ImageSize> GetImageSizesFromString(string imageSizes)
        {
            List<ImageSize> imageSizesRet = new List<ImageSize>();

            if (imageSizes != null)
            {
                var sizesParts = imageSizes.Split(',');
                foreach (var sizePart in sizesParts)
                {
                    // The split is case-sensitive, so a part written with an uppercase "X" is
                    // skipped.
                    var sizeParts = sizePart.Split("x");
                    if (sizeParts.Length == 2)
                    {
                        var parsedWidth = int.Parse(sizeParts[0]);
                        var parsedHeight = int.Parse(sizeParts[1]);

                        imageSizesRet.Add(new ImageSize(parsedWidth, parsedHeight));
                    }
                }
            }

            return imageSizesRet;
        }

        /// <summary>
        /// Builds the stored form. Example: sizes 800x600 and 100x100 give "800x600,100x100". Null
        /// or empty input returns null rather than an empty string, and the reader turns that back
        /// into an empty list.
        /// </summary>
        public static string CreateImageSizesAsString(IEnumerable<ImageSize> sizes)
        {          
            string imageSizes = null;

            if (sizes != null)
            {
                foreach (var imageSize in sizes)
                {
                    // A comma goes before every pair except the first, which is detected while the
                    // string is still null.
                    if (!string.IsNullOrEmpty(imageSizes))
                    {
                        imageSizes += ",";
                    }

                    imageSizes += string.Format("{0}x{1}", imageSize.Width, imageSize.Height);
                }
            }

            return imageSizes;
        }

        /// <summary>
        /// Maps the entity to the return model, expanding the stored size string back into
        /// ImageSize objects.
        /// </summary>
        private FileTransformationReturnModel GetByDbModel(Data.Entities.FileTransformation fileEntity)
        {
            return new FileTransformationReturnModel
            {
                FileTransformationId = fileEntity.FileTransformationId,
                Name = fileEntity.Name,
                FileCategoryType = fileEntity.FileCategoryType,
                ExtraRelativePath = fileEntity.ExtraRelativePath,
                ImageSizes = GetImageSizesFromString(fileEntity.ImageSizes),
                ImageResizeModeType = fileEntity.ImageResizeModeType
            };
        }

        private IEnumerable<string> ValidateAdd(FileTransformationAddModel model)
        {
            List<string> errors = new List<string>();
            
            return errors;
        }
    }
}
