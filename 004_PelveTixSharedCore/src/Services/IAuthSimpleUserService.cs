/*
 * User management for the simple auth store. Users can be listed by tenant, active ones by
 * default, or all at once as full models, and a full model can be converted to the shared user
 * model. Add and Update return a ServiceStatus, Delete returns a bool and is hard unless
 * softDelete is true, and a user can be updated from a list of tenant ids.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using PelveTix.Auth.Contract.Models;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Core.Models.Auth.AuthSimple;


namespace PelveTix.Shared.Core.Services
{
    public interface IAuthSimpleUserService
    {

        List<AuthSharedUserBaseModel> GetUsersByTenantId(string tenantId, bool isActive = true);
        List<AuthSharedUserFullModel> GetAllUsers();
        AuthSharedUserModel ConvertToAuthSharedUserModel(AuthSharedUserFullModel user);

        ServiceStatus AddUser(AddAuthSimpleUserModel addAuthSimpleUserModel);
        ServiceStatus UpdateUser(UpdateAuthSimpleUserModel updateAuthSimpleUserModel);
        bool DeleteUser(string userId, bool softDelete = false);
        bool UpdateUserWithTenantList(string userId, IEnumerable<string> tenantIds);
        /// <summary>
        /// Add, update and delete also come in async forms that take a cancellation token
        /// defaulting to none.
        /// </summary>
        Task<ServiceStatus> AddUserAsync(AddAuthSimpleUserModel addAuthSimpleUserModel, CancellationToken cancellationToken = default);
        Task<ServiceStatus> UpdateUserAsync(UpdateAuthSimpleUserModel updateAuthSimpleUserModel, CancellationToken cancellationToken = default);
        Task<bool> DeleteUserAsync(string userId, bool softDelete = false, CancellationToken cancellationToken = default);
    }
}
