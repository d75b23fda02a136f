/*
 * Lists a file extension accepted for upload, with a display name and the file category it falls
 * under.
 */
using PelveTix.Shared.Core.Types;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Core.Data.Entities
{
    public class FileValidUploadExtension
    {
        [Key]
        public string FileValidUploadExtensionId { get; set; }
        public string FileExtension { get; set; }
        public string Name { get; set; }
        public FileCategoryType FileCategoryType { get; set; }
    }
}
