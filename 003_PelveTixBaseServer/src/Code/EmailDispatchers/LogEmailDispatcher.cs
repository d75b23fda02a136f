using Microsoft.Extensions.Logging;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Models.Email;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Code.EmailDispatchers
{
    /// <summary>
    /// Sends nothing: writes each email, its recipients, subject, body and attachment names to the
    /// log, where it can be read instead of a mailbox.
    /// </summary>
    public class LogEmailDispatcher : IEmailDispatcher
    {
        private readonly ILogger<LogEmailDispatcher> _logger;

        public LogEmailDispatcher(ILogger<LogEmailDispatcher> logger)
        {
            _logger = logger;
        }

        public EmailModeType Mode => EmailModeType.Log;

        public void SendEmail(EmailModel email)
        {
            // An email without attachments logs an empty list instead of failing on the null
            // collection.
            var attachmentNames = email.Attachments == null ? string.Empty : string.Join(", ", email.Attachments.Select(x => x.FileName));

            // Named placeholders keep each field separately searchable in structured logs, and the
            // body starts on its own line. Addresses and the full body end up in the log.
            _logger.LogInformation(
                "Email from: '{FromName}' <{FromEmailAddress}>, to: {To}, cc: {Cc}, bcc: {Bcc}, subject: {Subject}, attachments: {Attachments}{NewLine}{Body}",
                email.FromName, email.FromEmailAddress, email.MultiRecipientsEmailAddresses, email.CopiesToEmailAddresses,
                email.BlindCopiesToEmailAddresses, email.Subject, attachmentNames, Environment.NewLine, email.Body);
        }

        /// <summary>
        /// The settings are ignored, since logging needs no server.
        /// </summary>
        public void SendEmail(EmailModel email, EmailSettings mailSettings)
        {
            SendEmail(email);
        }
    }
}
