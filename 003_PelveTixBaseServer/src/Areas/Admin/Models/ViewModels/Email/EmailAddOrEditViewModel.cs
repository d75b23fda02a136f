using System.ComponentModel.DataAnnotations;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Editors;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Email
{
    /// <summary>
    /// Form model for adding or editing a queued email. ExistingEmailAttachmentIds lists the
    /// stored attachments to keep on save.
    /// </summary>
    public class EmailAddOrEditViewModel
    {
        public string EmailQueueId { get; set; }
        public string TenantId { get; set; }

        /// <summary>
        /// From, To, Subject and Body are required; FromName, CC and Bcc may be empty.
        /// </summary>
        [Required(ErrorMessage = "From is required")]
        public string From { get; set; }
        public string FromName { get; set; }

        [Required(ErrorMessage = "To is required")]
        public string To { get; set; }
        public string CC { get; set; }
        public string Bcc { get; set; }

        [Required(ErrorMessage = "Subject is required")]
        public string Subject { get; set; }

        [Required(ErrorMessage = "Body is required")]
        public string Body { get; set; }

        /// <summary>
        /// Not initialized, so it stays null until a caller sets it.
        /// </summary>
        public WysiwygEditorViewModel WysiwygEditor { get; set; }
        public DateTime ModifiedUtcDate { get; set; }
        public List<EmailAttachmentViewModel> ExistingEmailAttachments { get; set; } = new List<EmailAttachmentViewModel>();
        /// <summary>
        /// Ids only; ExistingEmailAttachments holds the details to show. An attachment whose id is
        /// absent here is not kept on save.
        /// </summary>
        public List<string> ExistingEmailAttachmentIds { get; set; } = new List<string>();
        public string Message { get; set; }
        /// <summary>
        /// Starts empty; typed as ICollection, unlike the List-typed error lists of the other
        /// forms.
        /// </summary>
        public ICollection<string> Errors { get; set; } = new List<string>();
    }
}
