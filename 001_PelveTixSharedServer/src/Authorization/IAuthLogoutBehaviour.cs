/*
 * Contract for one logout step, run by ascending SortOrder.
 */
namespace PelveTix.Shared.Server.Authorization
{
    public interface IAuthLogoutBehaviour
    {
        double SortOrder { get; }

        void Process(AuthLogoutParams logoutParams);
    }
}
