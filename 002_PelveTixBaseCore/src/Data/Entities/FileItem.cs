/*
 * Links a stored file to an entity. It names the FileTransformation applied, the storage type and
 * the category, and owns the FileMetaItem rows that describe its stored files.
 */
using PelveTix.Shared.Core.Data;
using PelveTix.Auth.Client.Types.FileStorage;
using PelveTix.Shared.Core.Types;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities
{
    public class FileItem : BaseEntity
    {
        public FileItem(string tenantId) : base(tenantId)
        {

        }
        [Key]
        public string FileItemId { get; set; }
        /// <summary>
        /// StringLength(128) caps EntityId at 128 characters, both for validation and for the
        /// mapped column.
        /// </summary>
        [StringLength(128)]
        public string EntityId { get; set; }

        [ForeignKey(nameof(FileTransformation))]
        public string FileTransformationId { get; set; }
        public virtual FileTransformation FileTransformation { get; set; }
        public FileStorageType FileStorageType { get; set; }
        public FileCategoryType FileCategoryType { get; set; }
        public virtual ICollection<FileMetaItem> FileMetaItems { get; set; }
        public string RequestId { get; set; }
    }
}
