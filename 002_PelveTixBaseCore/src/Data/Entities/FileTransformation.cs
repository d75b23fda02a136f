/*
 * Defines a named transformation for one file category: an extra relative path, image sizes kept
 * as a string, a resize mode, and created, modified and nullable deleted times.
 */
using PelveTix.Shared.Core.Types;
using System;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Core.Data.Entities
{
    public class FileTransformation
    {
        [Key]
        public string FileTransformationId { get; set; }
        public string Name { get; set; }
        public FileCategoryType FileCategoryType { get; set; }
        public string ExtraRelativePath { get; set; }
        public string ImageSizes { get; set; }
        public ImageResizeModeType ImageResizeModeType { get; set; }
        public DateTime? DeletedUtc { get; set; }
        public DateTime CreatedUtc { get; set; }
        public DateTime ModifiedUtc { get; set; }
    }
}
