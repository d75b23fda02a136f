/*
 * Parameter type handed to logout behaviours; adds nothing to its base.
 */
namespace PelveTix.Shared.Server.Authorization
{
    public class AuthLogoutParams : AuthLoginLogoutBaseParams
    {

    }
}
