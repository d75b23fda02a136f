/*
 * Records whether an auto-login cookie is in use, prevented or not defined.
 */
namespace PelveTix.Shared.Server.Helpers
{
    public enum AutoLoginCookieType
    {
        NotDefinied = 0,
        InUse = 1,
        Prevent = 2
    }
}
