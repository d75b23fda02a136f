using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Models.Email;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Code.EmailDispatchers
{
    /// <summary>
    /// The dispatcher of settings without an email mode: it cannot send, so every email fails and
    /// stays queued.
    /// </summary>
    public class NotDefiniedEmailDispatcher : IEmailDispatcher
    {
        public EmailModeType Mode => EmailModeType.NotSpecified;

        public void SendEmail(EmailModel email)
        {
            throw new InvalidOperationException("No email mode is configured, so the email to '" + email.MultiRecipientsEmailAddresses + "' was not sent!");
        }

        public void SendEmail(EmailModel email, EmailSettings mailSettings)
        {
            SendEmail(email);
        }
    }
}
