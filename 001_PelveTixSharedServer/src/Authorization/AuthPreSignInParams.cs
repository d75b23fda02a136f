/*
 * Parameter type handed to pre-sign-in behaviours; adds nothing to its base.
 */
namespace PelveTix.Shared.Server.Authorization
{
    public class AuthPreSignInParams : AuthLoginLogoutBaseParams
    {

    }
}
