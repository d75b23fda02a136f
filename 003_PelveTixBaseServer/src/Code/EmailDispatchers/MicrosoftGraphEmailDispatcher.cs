/*
 * Sends an EmailModel through Microsoft Graph as the mailbox named by ExternalFromUserId,
 * authenticating as an app with a client secret. Both SendEmail overloads lead to Send, using
 * per-call settings or those given to the constructor. Send builds a new GraphServiceClient each
 * time, maps the To, Cc and Bcc lists to Recipient objects, wraps the HTML body and any non-empty
 * attachments in a sendMail request, and blocks until the post returns.
 */
namespace PelveTix.Base.Server.Code.EmailDispatchers
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using Azure.Core;
    using Azure.Identity;

    using Microsoft.Graph;
    using Microsoft.Graph.Models;
    using Microsoft.Graph.Users.Item.SendMail;

    using PelveTix.Base.Core.Helpers;
    using PelveTix.Shared.Core.Configuration;
    using EmailSettings = PelveTix.Shared.Core.Configuration.EmailSettings;
    using PelveTix.Shared.Core.Models.Email;
    using PelveTix.Shared.Core.Services;
    using PelveTix.Shared.Core.Types;

    public class MicrosoftGraphEmailDispatcher : IEmailDispatcher
    {
        private EmailSettings _emailSettings;

        public MicrosoftGraphEmailDispatcher(EmailSettings emailSettings)
        {
            this._emailSettings = emailSettings;
        }

        public EmailModeType Mode => EmailModeType.MicrosoftGraph;

        public void SendEmail(EmailModel email, EmailSettings mailSettings)
        {
            this.Send(email, mailSettings);
        }

        public void SendEmail(EmailModel email)
        {
            this.Send(email, this._emailSettings);
        }

        private void Send(EmailModel email, EmailSettings emailSettings)
        {
            var graphServiceClient = this.CreateClient(emailSettings);
            // The user the mail is posted for and sent as; the request goes to that user's
            // sendMail path and the message sets no From, so this id picks the sender.
            var loginEmmail = emailSettings.ExternalFromUserId;

            List<Recipient> toRecipients = new List<Recipient>();
            foreach (var multiRecipientEmailAddress in email.MultiRecipientsEmailAddressesList)
            {
                toRecipients.Add(new Recipient
                {
                    EmailAddress = new EmailAddress
                    {
                        Address = multiRecipientEmailAddress,
                    },
                });
            }

            List<Recipient> ccRecipients = new List<Recipient>();
            foreach (var copyiesToEmailAddress in email.CopiesToEmailAddressesList)
            {
                ccRecipients.Add(new Recipient
                {
                    EmailAddress = new EmailAddress
                    {
                        Address = copyiesToEmailAddress,
                    },
                });
            }

            List<Recipient> bccRecipients = new List<Recipient>();
            foreach (var copyiesToEmailAddress in email.BlindCopiesToEmailAddressesList)
            {
                bccRecipients.Add(new Recipient
                {
                    EmailAddress = new EmailAddress
                    {
                        Address = copyiesToEmailAddress,
                    },
                });
            }

            // SaveToSentItems keeps a copy in the sending mailbox's Sent Items folder.
            SendMailPostRequestBody sendMailPostRequestBody = new()
            {
                Message = new Message
                {
                    Subject = email.Subject,
                    Body = new ItemBody
                    {
                        ContentType = BodyType.Html,
                        Content = email.Body,
                    },
                    ToRecipients = toRecipients,
                    CcRecipients = ccRecipients,
                    BccRecipients = bccRecipients,
                },
                SaveToSentItems = true,
            };

            if (email.Attachments != null)
            {
                var attachments = new List<Attachment>();

                foreach (var attachment in email.Attachments)
                {
                    // Null or zero-length streams are dropped silently rather than sent as empty
                    // attachments.
                    if (attachment.Stream != null && attachment.Stream.Length > 0)
                    {
                        // The stream is rewound and copied whole into a byte array because
                        // FileAttachment carries its content as bytes, not a stream; Size is that
                        // byte count.
                        attachment.Stream.Seek(0, SeekOrigin.Begin);
                        MemoryStream memoryStream = new MemoryStream();
                        attachment.Stream.CopyTo(memoryStream);
                        var bytes = memoryStream.ToArray();
                        var length = bytes.Length;

                        var contentType = ContentTypeHelper.GetMimeType(attachment.FileName);
                        FileAttachment fileAttachment = new FileAttachment
                        {
                            OdataType = "#microsoft.graph.fileAttachment",
                            Name = attachment.FileName,
                            ContentBytes = bytes,
                            ContentType = contentType,
                            Size = length,
                        };
                        attachments.Add(fileAttachment);
                    }
                }

                // Attachments and HasAttachments are set only if at least one attachment passed
                // the filter, so a list holding only empty streams sends a plain message.
                if (attachments.Any())
                {
                    sendMailPostRequestBody.Message.Attachments = attachments;
                    sendMailPostRequestBody.Message.HasAttachments = true;
                }
            }

            // Blocks until Graph answers the request; errors from the post propagate as exceptions
            // to the caller.
            graphServiceClient.Users[loginEmmail].SendMail.PostAsync(sendMailPostRequestBody).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Each call creates a new credential and client; CredentialsUsername serves as the app's
        /// client id and CredentialsPassword as its secret, against the public Azure cloud
        /// authority for the tenant in ExternalTenantId.
        /// </summary>
        private GraphServiceClient CreateClient(EmailSettings emailSettings)
        {
            ClientSecretCredential clientSecretCredential = new ClientSecretCredential(
                emailSettings.ExternalTenantId,
                emailSettings.CredentialsUsername,
                emailSettings.CredentialsPassword,
                new TokenCredentialOptions { AuthorityHost = AzureAuthorityHosts.AzurePublicCloud });

            return new GraphServiceClient(clientSecretCredential);
        }
    }
}
