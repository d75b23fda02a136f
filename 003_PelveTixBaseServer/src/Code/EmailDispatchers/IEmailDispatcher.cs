using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server.Code.EmailDispatchers
{
    public interface IEmailDispatcher
    {
        void SendEmail(Email email);

        /// <summary>
        /// Sends using the given settings instead of the defaults.
        /// </summary>
        void SendEmail(Email email, MailSettings mailSettings);
    }
}
