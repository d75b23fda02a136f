/*
 * Classifies auth modes. IsLocal is true for the four Local modes, and IsRemoteAuthServer for
 * LocalRemoteAuthServer and OpenIdConnect. LocalRemoteAuthServer therefore counts as both, and
 * every other value gives false from each method.
 */
namespace PelveTix.Shared.Server.Configuration
{
    public class AuthModeHelper
    {
        public static bool IsLocal(AuthModeType authModeType)
        {
            if (authModeType == AuthModeType.LocalInMemory ||
                authModeType == AuthModeType.LocalRemoteAuthServer ||
                authModeType == AuthModeType.LocalCustom ||
                authModeType == AuthModeType.LocalSimple)
            {
                return true;
            }

            return false;
        }

        public static bool IsRemoteAuthServer(AuthModeType authModeType)
        {
            if (authModeType == AuthModeType.LocalRemoteAuthServer ||
                authModeType == AuthModeType.OpenIdConnect)
            {
                return true;
            }

            return false;
        }
    }
}
