/*
 * Holds one outgoing message: sender, subject, body, attachments, and the To, Cc and Bcc
 * addresses, each kept as one semicolon-delimited string. The matching List properties split that
 * string through GetEmailList on every read.
 */
using System.Collections.Generic;

namespace PelveTix.Base.Server.Code.EmailDispatchers
{
    public class Email
    {
        public const char EmailAddressesDelimiter = ';';

        public Email()
        {
            // Attachments starts as an empty list rather than null, though its setter can still
            // replace it.
            Attachments = new List<EmailAttachment>();
        }

        public string FromEmailAddress { get; set; }

        public string FromName { get; set; }

        public string MultiRecipientsEmailAddresses { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }

        public IEnumerable<string> MultiRecipientsEmailAddressesList
        {
            get
            {
                // Parsed again on each read, so a later change to MultiRecipientsEmailAddresses
                // shows up in the next read.
                return GetEmailList(MultiRecipientsEmailAddresses);
            }
        }

        public string CopiesToEmailAddresses { get; set; }

        public IEnumerable<string> CopiesToEmailAddressesList
        {
            get
            {
                return GetEmailList(CopiesToEmailAddresses);
            }
        }

        public string BlindCopiesToEmailAddresses { get; set; }

        public IEnumerable<string> BlindCopiesToEmailAddressesList
        {
            get
            {
                return GetEmailList(BlindCopiesToEmailAddresses);
            }
        }

        public IEnumerable<string> GetEmailList(string emailAddresses)
        {
            var emailList = new List<string>();

            if (!string.IsNullOrEmpty(emailAddresses))
            {
                var emails = emailAddresses.Split(EmailAddressesDelimiter);

                foreach (var email in emails)
                {
                    var emailAddress = email.Trim();
                    if (emailAddress.Length > 0)
                        emailList.Add(emailAddress);
                }
            }

            return emailList;
        }

        public List<EmailAttachment> Attachments { get; set; }
    }
}
