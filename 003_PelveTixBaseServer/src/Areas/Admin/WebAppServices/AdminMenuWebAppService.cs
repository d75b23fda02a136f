/*
 * Returns the admin menu items a user may see by handing Menu.Get a Blazor permission checker, a
 * Blazor URL builder, the export plugin and an evaluation context. Arguments are validated first,
 * and authenticated users must supply a tenant id. The token is checked before the work and again
 * after the menu is built.
 */
using Microsoft.AspNetCore.Authorization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using PelveTix.Base.Server.Areas.Admin.Code.BlazorHelpers;
using PelveTix.Base.Server.Areas.Admin.Code.Services.Menu;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Services.Menu;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public sealed class AdminMenuWebAppService
{
	private readonly Menu _menu;
	private readonly IAuthorizationService _authorizationService;
	private readonly IMenuExportPlugin _menuExportPlugin;
	private readonly AppSettings _appSettings;

	public AdminMenuWebAppService(Menu menu, IAuthorizationService authorizationService, IMenuExportPlugin menuExportPlugin, AppSettings appSettings)
	{
		// Null dependencies fail here, at construction, not on the first menu request.
		_menu = menu ?? throw new ArgumentNullException(nameof(menu));
		_authorizationService = authorizationService ?? throw new ArgumentNullException(nameof(authorizationService));
		_menuExportPlugin = menuExportPlugin ?? throw new ArgumentNullException(nameof(menuExportPlugin));
		_appSettings = appSettings ?? throw new ArgumentNullException(nameof(appSettings));
	}

	public async Task<IReadOnlyList<MenuItem>> GetMenuAsync(string menuIdentifier, ClaimsPrincipal user, string? tenantId, string currentPath, CancellationToken cancellationToken = default)
	{
		cancellationToken.ThrowIfCancellationRequested();

		if (string.IsNullOrWhiteSpace(menuIdentifier))
			throw new ArgumentException("A menu identifier is required.", nameof(menuIdentifier));

		ArgumentNullException.ThrowIfNull(user);

		// Anonymous users may pass no tenant, but an authenticated request with a blank tenant id
		// is rejected.
		if ((user.Identity?.IsAuthenticated ?? false) && string.IsNullOrWhiteSpace(tenantId))
			throw new ArgumentException("An authenticated Admin menu requires an explicit tenant id.", nameof(tenantId));

		var menuEvaluationContext = new MenuEvaluationContext(
			user,
			_appSettings.AuthSettings?.AuthModeType ?? AuthModeType.None);
		// The checker carries the cancellation token into the per-item permission checks.
		var permissionChecker = new BlazorMenuPermissionChecker(
			_authorizationService,
			menuEvaluationContext,
			cancellationToken);
		var urlBuilder = new PelveTix.Base.Server.Areas.Admin.Code.BlazorHelpers.BlazorMenuUrlBuilder();
		var menuItems = await _menu.Get(menuIdentifier, permissionChecker, urlBuilder, _menuExportPlugin, menuEvaluationContext, currentPath ?? string.Empty);

		// A cancellation raised while the menu was being built discards the result instead of
		// returning it.
		cancellationToken.ThrowIfCancellationRequested();
		// Copies the items into a list, so the caller gets a materialized read-only list.
		return menuItems.ToList();
	}
}
