/*
 * Declares two asynchronous user lookups by username that yield a GetAuthUserModel; only the first
 * also takes a password.
 */
namespace PelveTix.Shared.Server.Services
{
    using PelveTix.Shared.Core.Models.Auth;
    using System.Threading.Tasks;
    using GraphQL;
    using System.Security.Claims;

    public interface IAccountLocalWebAppService
    {
        /// <summary>
        /// The result is an unnamed tuple that pairs a bool with the user model.
        /// </summary>
        Task<(bool, GetAuthUserModel)> ValidateUserCredentialsAsync(string username, string password);

        Task<GetAuthUserModel> GetUserCredentialsAsync(string username);
    }
}
