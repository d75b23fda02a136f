/*
 * Contract for one login step, run by ascending SortOrder.
 */
namespace PelveTix.Shared.Server.Authorization
{
    public interface IAuthLoginBehaviour
    {
        double SortOrder { get; }

        void Process(AuthLoginParams loginParams);
    }
}
