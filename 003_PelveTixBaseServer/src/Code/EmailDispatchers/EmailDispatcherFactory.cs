using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Code.EmailDispatchers
{
    /// <summary>
    /// Picks the registered email dispatcher of an email mode.
    /// </summary>
    public class EmailDispatcherFactory
    {
        private readonly IEnumerable<IEmailDispatcher> _emailDispatchers;
        private readonly EmailSettings _emailSettings;

        public EmailDispatcherFactory(IEnumerable<IEmailDispatcher> emailDispatchers, EmailSettings emailSettings)
        {
            _emailDispatchers = emailDispatchers;
            _emailSettings = emailSettings;
        }

        /// <summary>
        /// The first registered dispatcher of the mode; null when none sends for it.
        /// </summary>
        public IEmailDispatcher? GetEmailDispatcher(EmailModeType emailModeType)
        {
            return _emailDispatchers.FirstOrDefault(x => x.Mode == emailModeType);
        }

        /// <summary>
        /// The dispatcher of the mail settings' email mode.
        /// </summary>
        public IEmailDispatcher? GetEmailDispatcherUsingAppSetting()
        {
            return GetEmailDispatcher(_emailSettings.EmailMode);
        }
    }
}
