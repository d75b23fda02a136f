using System;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Shared.Core.SharedImplementations.AuthContract
{
    /// <summary>
    /// The auth contract's logging, written to an ILogger of the application's logging.
    /// </summary>
    public class AuthContractLogger : IAuthContractLogger
    {
        private readonly ILogger _logger;

        public AuthContractLogger(ILoggerFactory loggerFactory)
        {
            // All contract messages share one category name, so log filters can target them
            // together.
            _logger = loggerFactory.CreateLogger("PelveTix.Auth.Contract");
        }

        public void LogDebug(string message)
        {
            // message is used as a message template, so braces in it are read as placeholders.
            _logger.LogDebug(message);
        }

        public void LogInformation(string message)
        {
            _logger.LogInformation(message);
        }

        public void LogWarning(string message)
        {
            _logger.LogWarning(message);
        }

        public void LogError(string message, Exception exception = null)
        {
            // ILogger takes the exception first; a null exception logs the message alone.
            _logger.LogError(exception, message);
        }
    }
}
