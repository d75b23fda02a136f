using Microsoft.Extensions.Logging;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Shared.Server.Helpers
{
    /// <summary>
    /// Helper made for debugging breakpoints during login in and setting up cookies with claims and tokens
    /// </summary>
    public class AuthLoginBaseDebugHelper : IAuthLoginBaseDebugHelper
    {
        /// <summary>
        /// Writes sign-in debug messages only when AutoLoginDebugLog is enabled in the auth
        /// settings.
        /// </summary>
        private AppSettings _appSettings;
        private readonly ILogger _logger;

        /// <summary>
        /// Set once per instance via ApplyClassName and appended to every message as context.
        /// </summary>
        private string? _className = null;

        public AuthLoginBaseDebugHelper(AppSettings appSettings, ILogger<AuthLoginBaseDebugHelper> logger)
        {
            _logger = logger;
            _appSettings = appSettings;
        }

        /// <summary>
        /// Requires that you provide the nameof([name of class]) when instantiating the helper to help enbale you to
        /// find where in the process chain you are during debugging with breakpoints.
        /// </summary>
        public void ApplyClassName(string className)
        {
            _className = className;
        }

        /// <summary>
        /// Returns a masked placeholder that reveals none of the password characters.
        /// </summary>
        public string? GetLoggablePassword(string password)
        {
            // Passwords of three characters or fewer return null instead of the mask, so callers
            // must handle null.
            if(!string.IsNullOrEmpty(password) && password.Length > 3)
            {
                return "***...";
            }
            return null;
        }

        public void Log(AuthLoginDebugItem authLoginDebugItem, string message, string? clientId = null)
        {
            Log(authLoginDebugItem.MethodName, authLoginDebugItem.UserName, message, clientId);
        }

        public void Log(string? methodName = null, string? userName = null, string? message = null, string? clientId = null)
        {
            // The flag is read on every call, so toggling it in settings takes effect without a
            // new instance.
            if(_appSettings.AuthSettings.AutoLoginDebugLog)
            {
                string logMessage = "AutoLoginDebug";
                if(!string.IsNullOrEmpty(methodName))
                {
                    logMessage += " method: '" + methodName + "'";
                }
                if(!string.IsNullOrEmpty(userName))
                {
                    logMessage += " userName: '" + userName + "'";
                }
                if(!string.IsNullOrEmpty(message))
                {
                    logMessage += " message: '" + message + "'";
                }
                if(!string.IsNullOrEmpty(clientId))
                {
                    logMessage += " clientId: '" + clientId + "'";
                }
                if(!string.IsNullOrEmpty(_className))
                {
                    logMessage += " className: '" + _className + "'";
                }
                // Logged at Debug level, so the logger's minimum level must also allow Debug for
                // anything to appear.
                _logger.LogDebug(logMessage);
            }
        }
    }

    public class AuthLoginDebugItem
    {
        public AuthLoginDebugItem(string methodName, string userName)
        {
            MethodName = methodName;
            UserName = userName;
        }

        public string MethodName { get; set; }
        public string UserName { get; set; }

    }
}
