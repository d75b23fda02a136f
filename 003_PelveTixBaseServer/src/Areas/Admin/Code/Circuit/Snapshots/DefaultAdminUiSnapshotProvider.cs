/*
 * Returns a blank AdminUiSnapshot for any user and tenant without reading either, after checking
 * the token first, so a cancelled token throws OperationCanceledException.
 */
using System.Security.Claims;

namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Snapshots;

internal sealed class DefaultAdminUiSnapshotProvider : IAdminUiSnapshotProvider
{
    public Task<AdminUiSnapshot> GetAdminUiSnapshotAsync(
        ClaimsPrincipal user,
        string tenantId,
        CancellationToken cancellationToken = default)
    {
        cancellationToken.ThrowIfCancellationRequested();
        return Task.FromResult(new AdminUiSnapshot());
    }
}
