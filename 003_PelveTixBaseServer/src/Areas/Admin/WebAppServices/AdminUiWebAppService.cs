/*
 * Supplies the admin layout pieces (sidenav, footer and topbar) with theme and translation
 * settings for the current user and tenant. The topbar also gets login and logout URLs chosen from
 * the configured auth mode. Each public method builds a settings validation parameter from the
 * user, the tenant and the executing module name, then reads values through GetStringValue or
 * GetBooleanValue. Those helpers turn a missing value or an ArgumentException into an empty string
 * or false. Return URLs appended to login links are limited to local paths.
 */
using System;
using System.Security.Claims;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Services;
using PelveTix.Shared.Server.Services.ContextSettings;
using PelveTix.Base.Server.Code.Assemblys;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public sealed class AdminUiWebAppService : IAdminUiWebAppService
{
	private readonly IContextSettingService _contextSettingService;
	private readonly ISettingDataTypeValidateParamFactory _settingDataTypeValidateParamFactory;
	private readonly IAssemblyService _assemblyService;
	private readonly AppSettings _appSettings;

	public AdminUiWebAppService(
		IContextSettingService contextSettingService,
		ISettingDataTypeValidateParamFactory settingDataTypeValidateParamFactory,
		IAssemblyService assemblyService,
		AppSettings appSettings)
	{
		_contextSettingService = contextSettingService;
		_settingDataTypeValidateParamFactory = settingDataTypeValidateParamFactory;
		_assemblyService = assemblyService;
		_appSettings = appSettings;
	}

	/// <summary>
	/// All seven theme values are read with the same validation parameter, so they resolve for the
	/// same user, tenant and module.
	/// </summary>
	public SidenavViewModel GetSidenavViewModel(ClaimsPrincipal user, string? tenantId)
	{
		var settingDataTypeValidateParam = _settingDataTypeValidateParamFactory.Create(
			user,
			tenantId,
			_assemblyService.GetExecutingModuleName());

		return new SidenavViewModel
		{
			MenuBackgroundColor = GetStringValue(SharedSettingsDefinition.Theme.MenuBackgroundColor.Key, settingDataTypeValidateParam),
			MenuBackgroundImagePath = GetStringValue(SharedSettingsDefinition.Theme.MenuBackgroundImagePath.Key, settingDataTypeValidateParam),
			MenuLogoPath = GetStringValue(SharedSettingsDefinition.Theme.MenuLogoTypePath.Key, settingDataTypeValidateParam),
			MenuSmallLogoPath = GetStringValue(SharedSettingsDefinition.Theme.MenuSmallLogoTypePath.Key, settingDataTypeValidateParam),
			MenuSystemName = GetStringValue(SharedSettingsDefinition.Theme.MenuSystemName.Key, settingDataTypeValidateParam),
			MenuProfilePhotoPath = GetStringValue(SharedSettingsDefinition.Theme.MenuProfilePhotoPath.Key, settingDataTypeValidateParam),
			MenuEnableProfilePhoto = GetBooleanValue(SharedSettingsDefinition.Theme.MenuEnableProfilePhoto.Key, settingDataTypeValidateParam)
		};
	}

	/// <summary>
	/// The footer carries only the partial translation JSON, built by the public method below.
	/// </summary>
	public FooterViewModel GetFooterViewModel(ClaimsPrincipal user, string? tenantId)
	{
		return new FooterViewModel
		{
			PartialTranslationAreaJson = GetPartialTranslationAreaJson(user, tenantId)
		};
	}

	public string GetPartialTranslationAreaJson(ClaimsPrincipal user, string? tenantId)
	{
		var settingDataTypeValidateParam = _settingDataTypeValidateParamFactory.Create(
			user,
			tenantId,
			_assemblyService.GetExecutingModuleName());

		return GetStringValue(
			SharedSettingsDefinition.Translation.Partial.Key,
			settingDataTypeValidateParam);
	}

	/// <summary>
	/// The user may be null. IsAuthenticated is then false, and the null is passed on to the
	/// parameter factory unchanged.
	/// </summary>
	public TopbarViewModel GetTopbarViewModel(ClaimsPrincipal? user, string? tenantId, string? returnUrl)
	{
		var settingDataTypeValidateParam = _settingDataTypeValidateParamFactory.Create(
			user,
			tenantId,
			_assemblyService.GetExecutingModuleName());

		var topbarViewModel = new TopbarViewModel
		{
			MenuLogoPath = GetStringValue(SharedSettingsDefinition.Theme.MenuLogoTypePath.Key, settingDataTypeValidateParam),
			IsAuthenticated = user?.Identity?.IsAuthenticated ?? false,
			PartialTranslationAreaJson = GetStringValue(SharedSettingsDefinition.Translation.Partial.Key, settingDataTypeValidateParam),
			ImpersonateLoginBackUrl = "/Admin/AccountLocal/ImpersonateLoginBack",
			ClearAutoLoginUrl = "/Admin/AccountLocal/ClearAutoLogin",
		};

		var authSettings = _appSettings?.AuthSettings;

		// With no auth settings, the login and logout URLs are left unset.
		if (authSettings is null)
			return topbarViewModel;

		// Modes not listed here, such as None, leave the login and logout URLs unset.
		switch (authSettings.AuthModeType)
		{
			case AuthModeType.Cookie:
				topbarViewModel.LoginUrl = "/Admin/Account/TriggerLoginAndRedirectToHome";
				topbarViewModel.LogoutUrl = "/Admin/Account/Logout";
				break;

			// All local variants share the local account endpoints. Only the login URL carries the
			// return URL.
			case AuthModeType.Local:
			case AuthModeType.LocalWithSimuliertenMicrosoftAccountAuth:
			case AuthModeType.LocalWithSimuliertenCookieAuth:
			case AuthModeType.LocalWithSimuliertenWindowsAuth:
				topbarViewModel.LoginUrl = AddReturnUrl("/Admin/AccountLocal/Login", returnUrl);
				topbarViewModel.LogoutUrl = "/Admin/AccountLocal/Logout";
				topbarViewModel.LogoutAndPreventAutoLoginUrl = "/Admin/AccountLocal/LogoutAndPreventAutoLogin";
				topbarViewModel.LogoutAndPreventAutoLoginTranslationKey = "Logout Local Prevent Auto Login";
				break;

			case AuthModeType.MicrosoftAccount:
				// This mode uses the configured auth server paths. A blank LoginPath gives an
				// empty LoginUrl through AddReturnUrl, and missing logout paths become empty
				// strings.
				topbarViewModel.LoginUrl = AddReturnUrl(authSettings.AuthServerSettings?.LoginPath, returnUrl);
				topbarViewModel.LogoutUrl = authSettings.AuthServerSettings?.LogoutPath ?? string.Empty;
				topbarViewModel.LogoutAndPreventAutoLoginUrl = authSettings.AuthServerSettings?.LogoutAndPreventAutoLoginPath ?? string.Empty;
				topbarViewModel.LogoutAndPreventAutoLoginTranslationKey = "Logout Prevent Auto Login";
				break;
		}

		return topbarViewModel;
	}

	private static string AddReturnUrl(string? path, string? returnUrl)
	{
		if (string.IsNullOrWhiteSpace(path))
			return string.Empty;

		var safeReturnUrl = IsLocalReturnUrl(returnUrl)
			? returnUrl!
			: "/";

		var separator = path.Contains('?')
			? "&"
			: "?";

		return path + separator + "returnUrl=" + Uri.EscapeDataString(safeReturnUrl);
	}

	/// <summary>
	/// Accepts only paths that start with a single "/". "//host" and "/\host" are rejected because
	/// browsers treat them as protocol-relative URLs to another host. "/" alone and "/a" pass,
	/// while "a" and an empty or null value fail.
	/// </summary>
	private static bool IsLocalReturnUrl(string? returnUrl)
	{
		return
			!string.IsNullOrEmpty(returnUrl) &&
			returnUrl[0] == '/' &&
			(returnUrl.Length == 1 || (returnUrl[1] != '/' && returnUrl[1] != '\\'));
	}

	/// <summary>
	/// A null setting value and an ArgumentException both give an empty string. Other exceptions
	/// from the settings service propagate to the caller.
	/// </summary>
	private string GetStringValue(
		string settingName,
		Shared.Core.Models.Settings.SettingDataTypeValidateParam settingDataTypeValidateParam)
	{
		try
		{
			return _contextSettingService.GetSettingStringValue(
				settingName,
				settingDataTypeValidateParam,
				returnEmptyStringIfNoValueFoundAndNullIsNotAllowed: true) ?? string.Empty;
		}
		catch (ArgumentException)
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// A missing value or an ArgumentException gives false, so the profile photo is hidden unless
	/// it is explicitly enabled.
	/// </summary>
	private bool GetBooleanValue(
		string settingName,
		Shared.Core.Models.Settings.SettingDataTypeValidateParam settingDataTypeValidateParam)
	{
		try
		{
			return _contextSettingService.GetSettingBooleanValue(
				settingName,
				settingDataTypeValidateParam,
				returnFalseIfNoValueFoundAndNullIsNotAllowed: true);
		}
		catch (ArgumentException)
		{
			return false;
		}
	}
}
