/*
 * Sends one HTML email over SMTP, building the sender and recipients from an Email object and the
 * host, port, SSL flag and credentials from the mail settings in AppSettings. The Email class
 * carries the message fields, with all recipients packed into one semicolon-separated string.
 */
using System;
using System.Net;
using System.Net.Mail;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server.Code.Dispatchers
{
    /// <summary>
    /// https://docs.microsoft.com/en-us/dotnet/api/system.net.mail.mailmessage?view=netcore-3.1
    /// </summary>
    public class EmailDispatcher : IEmailDispatcher
    {
        private readonly AppSettings _appSettings;

        public EmailDispatcher(AppSettings appSettings)
        {
            _appSettings = appSettings;
        }
        public void SendEmail(Email email)
        {
            MailMessage mailMessage = new MailMessage
            {
                From = new MailAddress(email.FromEmailAddress, email.FromName)
            };
            // Each address is trimmed and blank entries are skipped, so "a@x; ;b@x;" yields two
            // recipients. A malformed address makes the MailAddress constructor throw before
            // anything is sent.
            var recpients = email.MultiRecipientsEmailAddresses.Split(';');
            foreach(var emailAddress in recpients)
            {
                var emailAddress2 = emailAddress.Trim();
                if (string.IsNullOrEmpty(emailAddress2))
                {
                    continue;
                }
                mailMessage.To.Add(new MailAddress(emailAddress2));
            }
            mailMessage.Subject = email.Subject;
            mailMessage.Body = email.Body;
            // The body is always sent as HTML, so plain-text callers must escape their own markup.
            mailMessage.IsBodyHtml = true;

            // A new client is built for every send from the current settings. Send blocks until
            // the server accepts the message or throws.
            SmtpClient sMTPClient = new SmtpClient(_appSettings.MailSettings.Host, _appSettings.MailSettings.Port);
            sMTPClient.EnableSsl = _appSettings.MailSettings.EnableSsl;
            sMTPClient.Credentials = new NetworkCredential(_appSettings.MailSettings.CredentialsUsername, _appSettings.MailSettings.CredentialsPassword);
            sMTPClient.Send(mailMessage);
        }
    }
    public class Email
    {
        public string FromEmailAddress { get; set; }
        public string FromName { get; set; }
        /// <summary>
        /// semi-colon delimited list of emails
        /// </summary>
        public string MultiRecipientsEmailAddresses { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
    }
}
