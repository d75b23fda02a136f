/*
 * Defines asynchronous, cancellable retrieval of an AdminUiSnapshot for a given user principal and
 * tenant id.
 */
using System.Security.Claims;

namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Snapshots;

public interface IAdminUiSnapshotProvider
{
    Task<AdminUiSnapshot> GetAdminUiSnapshotAsync(ClaimsPrincipal user, string tenantId, CancellationToken cancellationToken = default);
}
