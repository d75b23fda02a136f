/*
 * Lists the three outcomes a login refresh can report.
 */
namespace PelveTix.Base.Server.Authorization
{
    public enum RefreshLoginResultType
    {
        LoginRefreshed,
        SignedOut,
        Error
    }
}
