/*
 * Contract for one pre-sign-in step, run by ascending SortOrder.
 */
namespace PelveTix.Shared.Server.Authorization
{
    public interface IAuthPreSignInBehaviour
    {
        double SortOrder { get; }

        void Process(AuthPreSignInParams preSignInParams);
    }
}
