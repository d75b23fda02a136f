/*
 * Parameter type handed to login behaviours; adds nothing to its base.
 */
namespace PelveTix.Shared.Server.Authorization
{
    public class AuthLoginParams : AuthLoginLogoutBaseParams
    {

    }
}
