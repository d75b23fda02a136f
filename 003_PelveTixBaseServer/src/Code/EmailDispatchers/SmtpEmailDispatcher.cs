using System.Net;
using System.Net.Mail;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Models.Email;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Code.EmailDispatchers
{
    /// <summary>
    /// Sends through an SMTP server: host, port, SSL and credentials come from the email settings.
    /// The body is sent as HTML.
    /// </summary>
    public class SmtpEmailDispatcher : IEmailDispatcher
    {
        private readonly EmailSettings _emailSettings;

        public SmtpEmailDispatcher(EmailSettings emailSettings)
        {
            _emailSettings = emailSettings;
        }

        public EmailModeType Mode => EmailModeType.Smtp;

        public void SendEmail(EmailModel email)
        {
            // Uses the injected settings; the other overload lets a caller send with different
            // ones.
            SendEmail(email, _emailSettings);
        }

        public void SendEmail(EmailModel email, EmailSettings mailSettings)
        {
            using var mailMessage = new MailMessage
            {
                From = new MailAddress(email.FromEmailAddress!, email.FromName),
                Subject = email.Subject,
                Body = email.Body,
                IsBodyHtml = true
            };

            // Blank entries are skipped. A malformed address throws here, before anything is sent.
            foreach (var emailAddress in email.MultiRecipientsEmailAddressesList.Where(x => !string.IsNullOrEmpty(x)))
            {
                mailMessage.To.Add(new MailAddress(emailAddress));
            }

            foreach (var emailAddress in email.CopiesToEmailAddressesList.Where(x => !string.IsNullOrEmpty(x)))
            {
                mailMessage.CC.Add(new MailAddress(emailAddress));
            }

            foreach (var emailAddress in email.BlindCopiesToEmailAddressesList.Where(x => !string.IsNullOrEmpty(x)))
            {
                mailMessage.Bcc.Add(new MailAddress(emailAddress));
            }

            if (email.Attachments != null)
            {
                foreach (var attachment in email.Attachments)
                {
                    // Rewinds each stream, because Attachment reads from the current position.
                    // Streams already read are then sent whole, but every stream must be seekable.
                    attachment.Stream.Seek(0, SeekOrigin.Begin);
                    mailMessage.Attachments.Add(new Attachment(attachment.Stream, attachment.FileName));
                }
            }

            using var smtpClient = new SmtpClient(mailSettings.Host, mailSettings.Port)
            {
                EnableSsl = mailSettings.EnableSsl,
                UseDefaultCredentials = mailSettings.UseDefaultCredentials
            };

            // Explicit credentials are set only when default credentials are off.
            if (!mailSettings.UseDefaultCredentials)
            {
                smtpClient.Credentials = new NetworkCredential(mailSettings.CredentialsUsername, mailSettings.CredentialsPassword);
            }

            smtpClient.Send(mailMessage);
        }
    }
}
