/*
 * Describes one stored copy of a FileItem: its URL, MIME type, size in bytes, whether it is the
 * original, and optional pixel dimensions.
 */
using PelveTix.Shared.Core.Data;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities
{
    public class FileMetaItem : BaseEntity
    {
        public FileMetaItem(string tenantId) : base(tenantId)
        {

        }
        [Key]
        public string FileMetaItemId { get; set; }

        [ForeignKey(nameof(FileItem))]
        public string FileItemId { get; set; }
        public virtual FileItem FileItem { get; set; }
        public string FileUrl { get; set; }
        public string MimeType { get; set; }
        public long ContentSizeInBytes { get; set; }
        public bool IsOriginal { get; set; }
        /// <summary>
        /// Width and Height are nullable, so a copy that is not an image can leave them empty
        /// rather than 0.
        /// </summary>
        public int? Width { get; set; }
        public int? Height { get; set; }

    }
}
