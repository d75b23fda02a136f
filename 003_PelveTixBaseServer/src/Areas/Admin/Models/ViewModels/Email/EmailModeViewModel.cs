using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Email
{
    /// <summary>
    /// The email settings in use: the mode and the fields each mode reads.
    /// </summary>
    public class EmailModeViewModel
    {
        /// <summary>
        /// Which of the other members matter depends on EmailMode; each mode reads only its own
        /// fields.
        /// </summary>
        public EmailModeType EmailMode { get; set; }
        public bool UseDefaultCredentials { get; set; }
        public bool EnableSsl { get; set; }
        public string CredentialsUsername { get; set; }
        public string CredentialsPassword { get; set; }
        /// <summary>
        /// Nothing in this model rejects zero or negative values.
        /// </summary>
        public int EmailSendQueuedEmailRetryCount { get; set; }
        public string NoReplyFromAddress { get; set; }
        public string NoReplyFromName { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public string RegionName { get; set; }
        public string ExternalTenantId { get; set; }
        public string ExternalFromUserId { get; set; }
    }
}
