/*
 * Builds the admin dashboard view model for one user: identity fields read from claims, a
 * translation JSON setting, and quick links filtered by authorization policy. BuildAsync is the
 * entry point. The translation lookup runs for every caller, anonymous ones included. Claim
 * extraction and BuildQuickLinksAsync run only for authenticated users. Each quick link is shown
 * only if its own policy succeeds, and the policies are checked one after another through
 * IsAllowedAsync. A quick-link failure other than cancellation is logged and turned into an empty
 * list with HasTechnicalError set, so the page can still render.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Server.Services;
using PelveTix.Shared.Server.Services.ContextSettings;
using PelveTix.Base.Server.Code.Assemblys;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

internal sealed class AdminDashboardWebAppService
{
	private readonly IAuthorizationService _authorizationService;
	private readonly IContextSettingService _contextSettingService;
	private readonly ISettingDataTypeValidateParamFactory _settingDataTypeValidateParamFactory;
	private readonly IAssemblyService _assemblyService;
	private readonly ILogger<AdminDashboardWebAppService> _logger;

	public AdminDashboardWebAppService(
		IAuthorizationService authorizationService,
		IContextSettingService contextSettingService,
		ISettingDataTypeValidateParamFactory settingDataTypeValidateParamFactory,
		IAssemblyService assemblyService,
		ILogger<AdminDashboardWebAppService> logger)
	{
		_authorizationService = authorizationService;
		_contextSettingService = contextSettingService;
		_settingDataTypeValidateParamFactory = settingDataTypeValidateParamFactory;
		_assemblyService = assemblyService;
		_logger = logger;
	}

	public async Task<AdminDashboardViewModel> BuildAsync(ClaimsPrincipal user, string? activeTenantId, CancellationToken cancellationToken = default)
	{
		// Stops before any settings or authorization work if the request was already cancelled.
		cancellationToken.ThrowIfCancellationRequested();

		// A ClaimsIdentity with no authentication type reports IsAuthenticated as false. A null
		// user therefore gives an anonymous model instead of a null reference later.
		user ??= new ClaimsPrincipal(new ClaimsIdentity());

		var model = new AdminDashboardViewModel
		{
			IsAuthenticated = user.Identity?.IsAuthenticated == true,
			ActiveTenantId = activeTenantId ?? string.Empty,
			TranslationAreaJson = GetTranslationAreaJson(user, activeTenantId)
		};

		// Anonymous callers get only IsAuthenticated, ActiveTenantId and TranslationAreaJson.
		// Every user-specific field keeps its default.
		if (!model.IsAuthenticated)
			return model;

		// FindFirstValue returns null for a missing claim, so each chain tries the short token
		// claim type first, then the long ClaimTypes URI, and ends at an empty string.
		model.GivenName =
			user.FindFirstValue("given_name") ??
			user.FindFirstValue(ClaimTypes.GivenName) ??
			string.Empty;
		model.FamilyName =
			user.FindFirstValue("family_name") ??
			user.FindFirstValue(ClaimTypes.Surname) ??
			string.Empty;
		model.DisplayName =
			user.FindFirstValue("name") ??
			user.Identity?.Name ??
			user.FindFirstValue(ClaimTypes.Name) ??
			string.Empty;
		// The two claim types are tried in this order, and the first one present wins.
		model.UserName =
			user.FindFirstValue("preferred_username") ??
			user.FindFirstValue("prefered_username") ??
			string.Empty;
		// "userid" takes precedence over NameIdentifier, which takes precedence over "sub".
		model.UserId =
			user.FindFirstValue("userid") ??
			user.FindFirstValue(ClaimTypes.NameIdentifier) ??
			user.FindFirstValue("sub") ??
			string.Empty;
		// If neither claim is present, the identity's authentication type is used as the mode.
		model.AuthMode =
			user.FindFirstValue("authmode") ??
			user.FindFirstValue("amr") ??
			user.Identity?.AuthenticationType ??
			string.Empty;
		// Sorting by type and then value gives a stable order for display, whatever order the
		// claims were issued in.
		model.Claims = user.Claims
			.OrderBy(x => x.Type)
			.ThenBy(x => x.Value)
			.ToList();

		try
		{
			model.QuickLinks = await BuildQuickLinksAsync(user, cancellationToken).ConfigureAwait(false);
		}
		catch (OperationCanceledException)
		{
			throw;
		}
		catch (Exception ex)
		{
			_logger.LogError(ex, "Failed to build Admin dashboard quick links.");
			model.HasTechnicalError = true;
			model.QuickLinks = [];
		}

		return model;
	}

	private string GetTranslationAreaJson(ClaimsPrincipal user, string? activeTenantId)
	{
		try
		{
			var settingValidationParams = _settingDataTypeValidateParamFactory.Create(
				user,
				activeTenantId,
				_assemblyService.GetExecutingModuleName());

			return _contextSettingService.GetSettingTranslationAreaJsonValue(
				SharedSettingsDefinition.Translation.Dashboard.Key,
				settingValidationParams,
				returnEmptyStringIfNoValueFoundAndNullIsNotAllowed: true) ?? string.Empty;
		}
		catch (ArgumentException)
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// Links are added in a fixed order, and each one depends only on its own policy. A user who
	/// passes no policy gets an empty list, not an error.
	/// </summary>
	private async Task<IReadOnlyList<AdminDashboardQuickLinkViewModel>> BuildQuickLinksAsync(ClaimsPrincipal user, CancellationToken cancellationToken)
	{
		var links = new List<AdminDashboardQuickLinkViewModel>();

		if (await IsAllowedAsync(user, "PelveTix_Base_Policy_SystemConfiguration", cancellationToken).ConfigureAwait(false))
		{
			links.Add(new AdminDashboardQuickLinkViewModel(
				"System Configuration",
				"Open system configuration pages such as bundle info and merged app settings.",
				"/admin/blazor/system-configuration",
				"ti ti-settings-cog"));
		}

		if (await IsAllowedAsync(user, "PelveTix_Base_Policy_GdprSpecification", cancellationToken).ConfigureAwait(false))
		{
			links.Add(new AdminDashboardQuickLinkViewModel(
				"GDPR Specification",
				"Review GDPR specification data and related exports.",
				"/admin/blazor/gdpr",
				"ti ti-shield-lock"));
		}

		if (await IsAllowedAsync(user, "PelveTix_Base_Policy_EmailQueueManage", cancellationToken).ConfigureAwait(false))
		{
			links.Add(new AdminDashboardQuickLinkViewModel(
				"Email",
				"Manage the email queue and play test scenarios.",
				"/admin/blazor/email/list",
				"ti ti-mail"));
		}

		if (await IsAllowedAsync(user, "PelveTix_Base_Policy_ApiBasicAuthTenantClient", cancellationToken).ConfigureAwait(false))
		{
			links.Add(new AdminDashboardQuickLinkViewModel(
				"API Basic Auth",
				"Manage tenant clients for API basic auth.",
				"/admin/blazor/api-basic-auth-tenant-client",
				"ti ti-key"));
		}

		if (await IsAllowedAsync(user, "PelveTix_Base_Policy_TenantMigrationAdmin", cancellationToken).ConfigureAwait(false))
		{
			links.Add(new AdminDashboardQuickLinkViewModel(
				"Tenant Migration",
				"Import, export and clean tenant data.",
				"/admin/blazor/tenant-migration",
				"ti ti-arrows-exchange"));
		}

		if (await IsAllowedAsync(user, "PelveTix_Base_Policy_BackgroundJobsManage", cancellationToken).ConfigureAwait(false))
		{
			// Unlike the other links, this one points outside the /admin/blazor area.
			links.Add(new AdminDashboardQuickLinkViewModel(
				"Background Jobs",
				"Open Hangfire dashboard for job monitoring and manual execution.",
				"/hangfire",
				"ti ti-briefcase"));
		}

		return links;
	}

	/// <summary>
	/// AuthorizeAsync is called without the token. Cancellation is therefore observed only here,
	/// before each policy check, not during one.
	/// </summary>
	private async Task<bool> IsAllowedAsync(ClaimsPrincipal user, string policyName, CancellationToken cancellationToken)
	{
		cancellationToken.ThrowIfCancellationRequested();

		var authorizationResult = await _authorizationService
			.AuthorizeAsync(user, policyName)
			.ConfigureAwait(false);

		return authorizationResult.Succeeded;
	}
}
