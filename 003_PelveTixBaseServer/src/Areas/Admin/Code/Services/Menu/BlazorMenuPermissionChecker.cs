/*
 * Decides whether the current user may see a menu item by walking a fixed chain of checks: items
 * open to everyone pass, then authentication status, then the item's menu-context delegate, then
 * its policy through the authorization service. The cancellation token given at construction is
 * checked before any work and again after each delegate or awaited call.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components.Authorization;
using PelveTix.Shared.Server.Services.Menu;

namespace PelveTix.Base.Server.Areas.Admin.Code.Services.Menu;

public sealed class BlazorMenuPermissionChecker : IMenuPermissionChecker
{
    private readonly IAuthorizationService _authorizationService;
    private readonly MenuEvaluationContext _evaluationContext;
    private readonly CancellationToken _cancellationToken;

    public BlazorMenuPermissionChecker(
        IAuthorizationService authorizationService,
        MenuEvaluationContext evaluationContext,
        CancellationToken cancellationToken = default)
    {
        _authorizationService = authorizationService ?? throw new ArgumentNullException(nameof(authorizationService));
        _evaluationContext = evaluationContext ?? throw new ArgumentNullException(nameof(evaluationContext));
        _cancellationToken = cancellationToken;
    }

    public async Task<bool> UserHasAccess(MenuItemBase item)
    {
        ArgumentNullException.ThrowIfNull(item);

        _cancellationToken.ThrowIfCancellationRequested();

        if (item.AvailableWithoutAuthentication)
        {
            return true;
        }

        var user = _evaluationContext.User;

        // A missing identity counts as unauthenticated, and such users see only items flagged for
        // unauthenticated users.
        if (user.Identity?.IsAuthenticated != true)
        {
            return item.AvailableToUnauthenticatedUsersOnly;
        }

        if (item.AvailableToUnauthenticatedUsersOnly)
        {
            return false;
        }

        if (item.AppliedMenuAccessCheck is not null)
        {
            var hasAccess = item.AppliedMenuAccessCheck(_evaluationContext);

            _cancellationToken.ThrowIfCancellationRequested();

            return hasAccess;
        }

        // An item carrying only a custom check, with no menu-context check, is refused by this
        // checker.
        if (item.AppliedCustomAccessCheck is not null)
        {
            return false;
        }

        // With no policy named, any authenticated user reaches the item.
        if (string.IsNullOrEmpty(item.PolicyName))
        {
            return true;
        }

        var result = await _authorizationService.AuthorizeAsync(user, item.PolicyName);

        _cancellationToken.ThrowIfCancellationRequested();

        return result.Succeeded;
    }
}
