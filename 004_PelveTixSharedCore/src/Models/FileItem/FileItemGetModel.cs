/*
 * Describes a stored file for reading: FileItemGetModel names its entity, optional transformation,
 * storage and category, and holds a list of FileMetaItemGetModel records, each with URL, MIME
 * type, size, an original flag and optional dimensions. Both build on BaseEntity and pass the
 * tenant id to it; the item's meta list starts empty.
 */
using PelveTix.Shared.Core.Data;
using PelveTix.Auth.Client.Types.FileStorage;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Models.FileItem
{
    public class FileItemGetModel : BaseEntity
    {
        public FileItemGetModel(string tenantId) : base(tenantId)
        {
            FileMetaItems = new List<FileMetaItemGetModel>();
        }

        public string? FileItemId { get; set; }
        public string? EntityId { get; set; }
        public string? FileTransformationId { get; set; }
        public FileTransformation.FileTransformationBaseModel? FileTransformation { get; set; }
        public FileStorageType FileStorageType { get; set; }
        public FileCategoryType FileCategoryType { get; set; }
        public List<FileMetaItemGetModel> FileMetaItems { get; set; }
    }

    public class FileMetaItemGetModel : BaseEntity
    {
        public FileMetaItemGetModel(string tenantId) : base(tenantId)
        {

        }
        public string? FileMetaItemId { get; set; }
        public string? FileItemId { get; set; }
        public string? FileUrl { get; set; }
        public string? MimeType { get; set; }
        public long ContentSizeInBytes { get; set; }
        public bool IsOriginal { get; set; }
        /// <summary>
        /// Nullable, so unknown dimensions stay null instead of the 0 defaults in
        /// FileArchiveItemGetModel.
        /// </summary>
        public int? Width { get; set; }
        public int? Height { get; set; }

    }
}
