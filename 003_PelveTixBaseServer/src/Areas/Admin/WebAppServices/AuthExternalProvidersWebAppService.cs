/*
 * Runs external-provider sign-in for a calling controller. ExternalLogin challenges the chosen
 * scheme and stores the return URL in the authentication properties. The provider then returns to
 * ExternalLoginCallback, which authenticates the request, reads the email and name claims and
 * signs the user in by email. Each callback failure logs out, logs the message and redirects to
 * the configurable error action. GetExternalProviders lists the schemes a login page can offer,
 * including the Windows scheme, which ExternalLogin refuses.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Mvc;
using System.Security.Claims;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Shared.Server.Services;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public class AuthExternalProvidersWebAppService{
	private readonly AppSettings _appSettings;
	private readonly IAuthLoginBaseDebugHelper _loginDebugHelper;
	private readonly IAuthWebAppService _authWebAppService;
	private readonly HomePageHelper _homePageHelper;
	private readonly IAuthenticationSchemeProvider _schemeProvider;

	public AuthExternalProvidersWebAppService(AppSettings appSettings, IAuthLoginBaseDebugHelper loginDebugHelper, IAuthWebAppService authWebAppService, HomePageHelper homePageHelper, IAuthenticationSchemeProvider schemeProvider){
		_appSettings = appSettings;
		_loginDebugHelper = loginDebugHelper;
		_authWebAppService = authWebAppService;
		_homePageHelper = homePageHelper;
		_schemeProvider = schemeProvider;
		// Default error target is AccountLocal/Login; callers may reassign both properties before
		// use.
		ErrorControllerActionName = "Login";
		ErrorControllerName = "AccountLocal";
	}

	public string ErrorControllerActionName{ get; set; }
	public string ErrorControllerName{ get; set; }

	public async Task<IActionResult> ExternalLogin(ControllerBase controllerBase, string provider, string returnUrl){
		var context = controllerBase.HttpContext;
		var methodName = "ExternalLogin";
		var errorMessage = "External Provider Error!";
		_loginDebugHelper.Log(methodName, null, "External Provider Login is called!");
		// The provider returns to the ExternalLoginCallback action on the same controller, and
		// returnUrl rides along in Items so the callback can read it back.
		var properties = new AuthenticationProperties{ RedirectUri = controllerBase.Url.Action("ExternalLoginCallback"), Items = { { "returnUrl", returnUrl } } };

		// Windows authentication is rejected with an error instead of being challenged; this
		// comparison is exact and case-sensitive.
		if (provider == AccountBaseOptions.WindowsAuthenticationSchemeName){
			errorMessage += " Windows Authentication is not implemented!";
			_loginDebugHelper.Log(methodName, null, errorMessage);
			return LoginError(controllerBase, errorMessage);
		}

		_loginDebugHelper.Log(methodName, null, "Other External Provider Scheme. Challenge/Trigger called!");
		// The chosen scheme is also stored in the round-tripped properties.
		properties.Items.Add("scheme", provider);
		return controllerBase.Challenge(properties, provider);
	}

	public async Task<IActionResult> ExternalLoginCallback(ControllerBase controllerBase){
		var context = controllerBase.HttpContext;
		var methodName = "ExternalLoginCallback";
		var errorMessage = "External Provider Error!";
		_loginDebugHelper.Log(methodName, null, "ExternalLoginCallback called");
		// Authenticates with the default scheme; on success its Properties carry the Items set in
		// ExternalLogin.
		var result = await context.AuthenticateAsync();
		if (result?.Succeeded != true){
			_authWebAppService.Logout(context);
			errorMessage += " AuthenticateAsync failed! Feel free to try again because sometimes it doesn't work the first time.";
			_loginDebugHelper.Log(methodName, null, errorMessage);
			return LoginError(controllerBase, errorMessage);
		}

		if (result.Principal == null || result.Principal.Identity == null){
			_authWebAppService.Logout(context);
			errorMessage += " No principal or identity!";
			_loginDebugHelper.Log(methodName, null, errorMessage);
			return LoginError(controllerBase, errorMessage);
		}

		// Claims are read from context.User, not from result.Principal.
		var externalUser = context.User.Claims.ToList();
		var email = context.User.FindFirstValue(ClaimTypes.Email);
		var name = context.User.FindFirstValue(ClaimTypes.Name);
		// Both claims are required, but only the email is used, as the user name for sign-in.
		if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(email)){
			var serviceStatus = _authWebAppService.LoginByUserName(email, context);
			if (serviceStatus.StatusOk){
				// The Items indexer throws if the key is absent; ExternalLogin always adds it.
				var returnUrl = result.Properties.Items["returnUrl"];
				// Only a local relative URL is followed; anything else falls back to the start
				// page.
				if (IsUrlValid(returnUrl)){ return controllerBase.Redirect(returnUrl); }
				return controllerBase.LocalRedirect(_homePageHelper.GetStartPage());
			}

			_authWebAppService.Logout(context);
			errorMessage += " Login failed!";
			_loginDebugHelper.Log(methodName, null, errorMessage);
			return LoginError(controllerBase, errorMessage);
		}

		_authWebAppService.Logout(context);
		errorMessage += " Mandatory claims are missing!";
		_loginDebugHelper.Log(methodName, null, errorMessage);
		return LoginError(controllerBase, errorMessage);
	}

	private IActionResult LoginError(ControllerBase controllerBase, string errorMessage){
		List<string> errorList = new(){ errorMessage };
		var returnUrl = _homePageHelper.GetStartPage();
		// The return URL and the one-item errors list are passed as route values to the error
		// action.
		return controllerBase.RedirectToAction(ErrorControllerActionName, ErrorControllerName, new{ returnUrl = returnUrl, errors = errorList });
	}

	public IEnumerable<ExternalProvider> GetExternalProviders(){
		// Blocks the calling thread until the scheme list is loaded.
		var schemeProvider = _schemeProvider.GetAllSchemesAsync().ConfigureAwait(false).GetAwaiter().GetResult();
		// A scheme is kept if it has a display name, or if it is the Windows scheme (matched
		// case-insensitively) even without one.
		return schemeProvider.Where(x => x.DisplayName != null || x.Name.Equals(AccountBaseOptions.WindowsAuthenticationSchemeName, StringComparison.OrdinalIgnoreCase))
		                     .Select(x => new ExternalProvider{
			                     DisplayName = x.DisplayName,
			                     AuthenticationScheme = x.Name
		                     }).ToList();
	}

	private static bool IsUrlValid(string returnUrl) => !String.IsNullOrWhiteSpace(returnUrl) && Uri.IsWellFormedUriString(returnUrl, UriKind.Relative) && !returnUrl.Replace('\\', '/').StartsWith("//", StringComparison.Ordinal);
}
