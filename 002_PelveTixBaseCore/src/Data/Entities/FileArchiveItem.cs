/*
 * Records one archived file for a tenant: its names, URLs, storage name, MIME type, category, size
 * and image dimensions, plus the uploading user, the request and what the file refers to.
 */
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Types;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities
{
    public class FileArchiveItem : BaseEntity
    {
        public FileArchiveItem(string tenantId) : base(tenantId)
        {
        }
        [Key]
        public string FileArchiveItemId { get; set; }
        public string FriendlyId { get; set; }
        public string ExternalId { get; set; }
        public string FileName { get; set; }
        public string FileUrl { get; set; }
        public FileCategoryType FileCategoryType { get; set; }
        public string FileMimeType { get; set; }
        public string FileNameWithOutExtension { get; set; }
        public string FileExtension { get; set; }
        public string DirectoryUrl { get; set; }
        /// <summary>
        /// Size is stored as a long, so files larger than 2 GB fit.
        /// </summary>
        public long FileContentLengthInBytes { get; set; }
        public bool IsOriginal { get; set; }
        /// <summary>
        /// Width and height are non-nullable ints, so a file that is not an image keeps 0 unless
        /// they are set.
        /// </summary>
        public int FileStorageImageInfoWidth { get; set; }
        public int FileStorageImageInfoHeight { get; set; }
        public string PublicFileUrl { get; set; }
        public string FileStorageName { get; set; }
        public string OriginalFileName { get; set; }
        public string UserId { get; set; }
        public string RequestId { get; set; }
        /// <summary>
        /// ReferenceId and ReferenceName are plain strings with no foreign key, so they can point
        /// at any kind of record.
        /// </summary>
        public string ReferenceId { get; set; }
        public string ReferenceName { get; set; }
        public string FolderUrl { get; set; }
        public bool IsEntityFile { get; set; }
    }
}
