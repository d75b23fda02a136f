using System.Threading;
using System.Threading.Tasks;
using PelveTix.Shared.Core.Models.PersonUser;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// The person linked to a user within a tenant.
    /// </summary>
    public interface IPersonUserService
    {
        Task<PersonUserModel> GetByUserIdAsync(string userId, string tenantId, CancellationToken cancellationToken = default);
    }
}
