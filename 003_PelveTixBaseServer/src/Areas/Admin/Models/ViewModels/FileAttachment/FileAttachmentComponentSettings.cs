/*
 * Holds settings for how file attachments are listed, as links or icons, and whether they are
 * grouped by file category.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileAttachment
{
    public class FileAttachmentComponentSettings
    {
        /// <summary>
        /// A new instance lists icons grouped by file category until either property is set.
        /// </summary>
        public FileAttachmentComponentSettings()
        {
            ListType = FileAttachmentListTypeEnum.Icons;
            GroupType = FileAttachmentGroupTypeEnum.FileCategory;
        }

        public FileAttachmentListTypeEnum ListType { get; set; }
        public FileAttachmentGroupTypeEnum GroupType { get; set; }
    }
    
    public enum FileAttachmentListTypeEnum
    {
        Links,
        Icons
    }
    
    public enum FileAttachmentGroupTypeEnum
    {
        None,
        FileCategory
    }
}
