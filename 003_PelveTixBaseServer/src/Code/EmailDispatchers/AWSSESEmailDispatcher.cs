/*
 * Sends an EmailModel through Amazon SES v2 as a raw MIME message. Both public SendEmail overloads
 * lead to Send, one with settings given per call and one with the settings from the constructor.
 * Send builds a client, assembles a MimeKit message with HTML body, attachments and To, Cc and Bcc
 * lists, serialises it into a memory stream and waits synchronously for the SES call.
 */
namespace PelveTix.Base.Server.Code.EmailDispatchers
{
    using System.IO;
    using System.Linq;
    using Amazon;
    using Amazon.SimpleEmailV2;
    using Amazon.SimpleEmailV2.Model;
    using MimeKit;
    using PelveTix.Shared.Core.Configuration;
    using PelveTix.Shared.Core.Models.Email;
    using PelveTix.Shared.Core.Services;
    using PelveTix.Shared.Core.Types;
    using PelveTix.Shared.Server.Extensions;

    public class AWSSESEmailDispatcher : IEmailDispatcher
    {
        private readonly EmailSettings _emailSettings;

        public AWSSESEmailDispatcher(EmailSettings emailSettings)
        {
            this._emailSettings = emailSettings;
        }

        public EmailModeType Mode => EmailModeType.AWSSES;

        public void SendEmail(EmailModel email, EmailSettings mailSettings)
        {
            this.Send(email, mailSettings);
        }

        public void SendEmail(EmailModel email)
        {
            this.Send(email, this._emailSettings);
        }

        private void Send(EmailModel email, EmailSettings mailSettings)
        {
            // A new client is built on every send from the settings given, so settings passed per
            // call override the injected ones, region and credentials included. A Host, when set,
            // is the SES endpoint's address (a stand-in on this machine); otherwise the region's.
            RegionEndpoint regionEndpoint = AWSHelper.GetByRegion(mailSettings.RegionName);
            AmazonSimpleEmailServiceV2Client simpleEmailV2Client = string.IsNullOrEmpty(mailSettings.Host)
                ? new AmazonSimpleEmailServiceV2Client(mailSettings.CredentialsUsername, mailSettings.CredentialsPassword, regionEndpoint)
                : new AmazonSimpleEmailServiceV2Client(mailSettings.CredentialsUsername, mailSettings.CredentialsPassword, new AmazonSimpleEmailServiceV2Config { RegionEndpoint = regionEndpoint, ServiceURL = mailSettings.Host });

            var builder = new BodyBuilder { HtmlBody = email.Body };
            if (email.Attachments is not null && email.Attachments.Any())
            {
                foreach (var attachment in email.Attachments)
                {
                    // Rewinding matters because a stream already read, for example by an earlier
                    // send, would otherwise be attached from its current position, possibly with
                    // nothing left.
                    attachment.Stream.Seek(0, SeekOrigin.Begin);

                    builder.Attachments.Add(attachment.FileName, attachment.Stream);
                }
            }

            var message = new MimeMessage();
            message.From.Add(new MailboxAddress(email.FromName, email.FromEmailAddress));
            foreach (var item in email.MultiRecipientsEmailAddressesList)
            {
                // Recipients get no display name, only the address; the three recipient lists are
                // iterated without a null check, so each must be non-null.
                message.To.Add(new MailboxAddress(string.Empty, item));
            }
            foreach (var item in email.CopiesToEmailAddressesList)
            {
                message.Cc.Add(new MailboxAddress(string.Empty, item));
            }
            foreach (var item in email.BlindCopiesToEmailAddressesList)
            {
                message.Bcc.Add(new MailboxAddress(string.Empty, item));
            }
            message.Subject = email.Subject;
            message.Body = builder.ToMessageBody();

            // The whole MIME message, with headers and attachments, is written to memory and sent
            // as SES raw content, so SES does not rebuild it.
            var memoryStream = new MemoryStream();
            message.WriteTo(memoryStream);
            SendEmailRequest sendEmailRequest = new()
            {
                Content = new EmailContent()
                {
                    Raw = new RawMessage()
                },
            };
            sendEmailRequest.Content.Raw.Data = memoryStream;

            // Blocks the calling thread until the SES call completes; exceptions from the SDK
            // propagate to the caller.
            var response = simpleEmailV2Client.SendEmailAsync(sendEmailRequest).GetAwaiter().GetResult();
            var status = response.HttpStatusCode;
        }
    }
}
