using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Email
{
    /// <summary>
    /// A test email with the settings to send it with. SaveSettingsToMailSettings keeps the
    /// settings in memory after a successful send.
    /// </summary>
    public class EmailPlayViewModel : EmailAddOrEditViewModel
    {
        public EmailModeType EmailMode { get; set; }
        public bool UseDefaultCredentials { get; set; }
        public bool EnableSsl { get; set; }
        public string CredentialsUsername { get; set; }
        public string CredentialsPassword { get; set; }
        public int EmailSendQueuedEmailRetryCount { get; set; }
        public string NoReplyFromAddress { get; set; }
        public string NoReplyFromName { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public string RegionName { get; set; }
        public string ExternalTenantId { get; set; }
        public string ExternalFromUserId { get; set; }
        public bool SaveSettingsToMailSettings { get; set; }
    }
}
