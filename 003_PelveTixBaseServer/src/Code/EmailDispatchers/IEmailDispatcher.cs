using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Models.Email;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Code.EmailDispatchers
{
    public interface IEmailDispatcher
    {
        /// <summary>
        /// The email mode this dispatcher sends for.
        /// </summary>
        EmailModeType Mode { get; }

        void SendEmail(EmailModel email);

        /// <summary>
        /// Sends using the given settings instead of the defaults.
        /// </summary>
        void SendEmail(EmailModel email, EmailSettings mailSettings);
    }
}
