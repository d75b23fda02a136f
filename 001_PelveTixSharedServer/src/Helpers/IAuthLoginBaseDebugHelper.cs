/*
 * Contract for login debug logging. A class name can be applied, messages are logged either by
 * debug item or by method and user name, and GetLoggablePassword turns a password into the form
 * that gets logged.
 */
namespace PelveTix.Shared.Server.Helpers
{
    public interface IAuthLoginBaseDebugHelper
    {
        void ApplyClassName(string className);

        void Log(AuthLoginDebugItem authLoginDebugItem,
            string message, string clientId = null);
        void Log(string methodName = null, string userName = null,
            string message = null, string clientId = null);
        string GetLoggablePassword(string password);
    }
}
