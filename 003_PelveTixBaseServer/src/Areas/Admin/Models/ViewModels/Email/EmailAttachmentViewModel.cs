namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Email
{
    /// <summary>
    /// A stored attachment of a queued email, without its content.
    /// </summary>
    public class EmailAttachmentViewModel
    {
        public string EmailQueueFileId { get; set; }
        public string FileName { get; set; }
        public string FileExtension { get; set; }
        public string ContentType { get; set; }
    }
}
