/*
 * Handles sign-in for the Admin area: an optional Windows auto-login, user name and password
 * login, external-provider login, logout, tenant choice after sign-in, a keep-alive claims
 * refresh, return from impersonation and public self-registration. Authentication itself is
 * delegated to IAuthWebAppService or AuthExternalProvidersWebAppService. Afterwards the actions
 * redirect either to a caller-supplied return URL, but only when IsUrlValid accepts it, or to the
 * start page from HomePageHelper. Auto-login state lives in cookies: GET Login marks a successful
 * auto-login, LogoutAndPreventAutoLogin turns that mark into a prevent flag, and GET Login checks
 * that flag before it tries auto-login again. Tenant choice is limited to the user's "tid" claims.
 * The chosen tenant is checked with IAllowedTenantService, written to auth cookies and stored
 * through UserTenantSelectionService, so a later ChooseTenantSignedIn can reuse it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Security.Claims;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using PelveTix.Base.Server.Authorization;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Auth.Contract.Types;
using PelveTix.Base.Core.Services;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Register;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Shared.Server.Services;
using PelveTix.Shared.Core.Services;


namespace PelveTix.Base.Server.Areas.Admin.Controllers
{
    /// <summary>
    /// MVC controller routed under the "Admin" area. It keeps no state between requests other than
    /// the injected services and settings, so all per-user state is carried in the principal's
    /// claims, cookies and the tenant selection store.
    /// </summary>
    [Area("Admin")]
    public class AccountLocalController : Controller
    {
        /// <summary>
        /// Settings sections used by this controller: AuthSettings controls auto-login, its debug
        /// logging and the default RememberLogin; ClaimsSettings controls the keep-alive refresh;
        /// RegisterPublicUserSettings controls self-registration.
        /// </summary>
        private readonly AppSettings _appSettings;
        private readonly HomePageHelper _homePageHelper;
        private readonly UserClaimsRefreshService _userClaimsRefreshService;
        private readonly ILogger _logger;
        private readonly AccountHelperService _accountHelperService;
        private readonly IAuthWebAppService _authWebAppService;
        private readonly UserTenantSelectionService _userTenantSelectionService;
        private readonly AuthExternalProvidersWebAppService _authExternalProvidersWebAppService;
        private readonly ApplicationConfig _applicationConfig;
        private readonly IAllowedTenantService _allowedTenantService;


        public AccountLocalController(AppSettings appSettings, HomePageHelper homePageHelper, UserClaimsRefreshService userClaimsRefreshService, ILogger<AccountLocalController> logger, AccountHelperService accountHelperService, IAuthWebAppService authWebAppService, UserTenantSelectionService userTenantSelectionService, AuthExternalProvidersWebAppService authExternalProvidersWebAppService, ApplicationConfig applicationConfig, IAllowedTenantService allowedTenantService)
        {
            _appSettings = appSettings;
            _homePageHelper = homePageHelper;
            _userClaimsRefreshService = userClaimsRefreshService;
            _logger = logger;
            _accountHelperService = accountHelperService;
            _authWebAppService = authWebAppService;
            _userTenantSelectionService = userTenantSelectionService;
            _authExternalProvidersWebAppService = authExternalProvidersWebAppService;
            _applicationConfig = applicationConfig;
            _allowedTenantService = allowedTenantService;
        }

        [HttpGet]
        public IActionResult Login(string returnUrl, System.Collections.Generic.IEnumerable<string> errors = null)
        {
            var autoLogin = false;
            string alErrorMessage = string.Empty;
            var alUserName = string.Empty;

            
            // Auto-login is tried only for an anonymous request, only when it is enabled in
            // AuthSettings, and only when no prevent cookie is present. That cookie is set by
            // LogoutAndPreventAutoLogin, so a user who has just logged out is not signed straight
            // back in.
            if (!User.Identity.IsAuthenticated && _appSettings.AuthSettings.AutoLoginActiveDirectory && !this.HttpContext.IsAuthADAutoLoginCookiePrevent())
            {
                // Any failure while reading the Windows identity is logged and swallowed.
                // alUserName then stays empty and the normal login form is shown instead of an
                // error page.
                try
                {
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    {
                        // The action is synchronous, so the Windows authentication call is blocked
                        // on until it finishes. A missing principal or identity gives a null name,
                        // which the empty check below treats as "no auto-login".
                        alUserName = HttpContext.AuthenticateAsync(AccountBaseOptions.WindowsAuthenticationSchemeName).GetAwaiter().GetResult().Principal?.Identity?.Name;
                    }
                    else
                    {
                        // On other platforms the exception goes straight to the catch below, so
                        // auto-login silently falls back to the login form.
                        throw new NotImplementedException("Platforms other than Windows are not supported");
                    }

                    // When Windows authentication reports an application-pool identity, for
                    // example "IIS APPPOOL\SomePool", the name of ClaimsPrincipal.Current is used
                    // instead. The comparison is case-insensitive through ToUpper.
                    if (!String.IsNullOrEmpty(alUserName) && alUserName.ToUpper().StartsWith("IIS APPPOOL") && ClaimsPrincipal.Current != null && ClaimsPrincipal.Current.Identity != null)
                    {
                        if (_appSettings.AuthSettings.AutoLoginDebugLog)
                        {
                            _logger.LogDebug($"Fallback used when using auto login with user name: '{alUserName}'!");
                        }
                        alUserName = ClaimsPrincipal.Current.Identity.Name;
                    }

                    if (_appSettings.AuthSettings.AutoLoginDebugLog)
                    {
                        _logger.LogDebug($"Auto login with user name: '{alUserName}' has started!");
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "An error occured when trying to perform AD auto-login.");
                }

                if (!string.IsNullOrEmpty(alUserName))
                {
                    // The user is signed in by name alone, with no password, because the Windows
                    // identity already vouches for them.
                    var loginStatus = _authWebAppService.LoginByUserName(alUserName, HttpContext);
                    if (loginStatus.StatusOk)
                    {
                        // Records that this session came from auto-login, so
                        // LogoutAndPreventAutoLogin knows to set the prevent flag.
                        this.HttpContext.SetAuthADAutoLoginCookieInUse();
                        autoLogin = true;
                    }
                    else
                    {
                        // "Not found" is the default text. It is replaced below when the error
                        // type is a communication error or a not-valid-to-login error.
                        alErrorMessage = $"Auto login failed! User: '{alUserName}' not found!";
                        if (ServiceStatusErrorHandler.GetErrorType(loginStatus) == ServiceStatusErrorType.CommunicationError)
                        {
                            alErrorMessage = "Auto login failed! Authentication service not currently available, please try again later!";
                        }

                        if (ServiceStatusErrorHandler.GetErrorType(loginStatus) == ServiceStatusErrorType.NotValidToLoginError)
                        {
                            alErrorMessage = "User is invalid to login in. Probably due to the user being inactive or missing essential data!";
                        }
                    }
                }
            }
            else if (User.Identity.IsAuthenticated)
            {
                if (IsUrlValid(returnUrl))
                {
                    return Redirect(returnUrl);
                }
                else
                {
                    return LocalRedirect(_homePageHelper.GetStartPage());
                }
            }

            if (autoLogin)
            {
                if (_appSettings.AuthSettings.AutoLoginDebugLog)
                {
                    // Written only when AutoLoginDebugLog is on, as are the other auto-login
                    // messages.
                    _logger.LogError(string.Format("Auto login succeeded with user name: '{0}'", alUserName));
                }

                if (IsUrlValid(returnUrl))
                {
                    return Redirect(returnUrl);
                }
                else
                {
                    return LocalRedirect(_homePageHelper.GetStartPage());
                }
            }

            if (!string.IsNullOrEmpty(alErrorMessage))
            {
                // The message text is used as both the ModelState key and the error message, so
                // the view shows it as a model error.
                ModelState.AddModelError(alErrorMessage, alErrorMessage);
                if (_appSettings.AuthSettings.AutoLoginDebugLog)
                {
                    _logger.LogError(string.Format("{0} User name: '{1}'", alErrorMessage, alUserName));
                }
            }

            // Errors passed in the query are appended after the view model is built, so they
            // appear alongside any auto-login error already in ModelState.
            var viewModel = BuildLoginViewModel(returnUrl);
            if (errors != null)
            {
                foreach (var errorItem in errors)
                {
                    viewModel.Errors.Add(errorItem);
                }
            }

            return View(viewModel);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public async System.Threading.Tasks.Task<IActionResult> Login(LoginBaseViewModel model)
        {
            // When model validation fails, no login is tried; the same model is shown again with
            // provider info restored below.
            if (ModelState.IsValid)
            {
                // RememberLogin from the posted form is passed through, so the user's choice on
                // the form overrides the AuthSettings default that BuildLoginViewModel put there.
                var loginStatus = _authWebAppService.LoginByUserNamePassword(model.UserName, model.Password, HttpContext, model.RememberLogin);
                if (loginStatus.StatusOk)
                {
                    if (IsUrlValid(model.ReturnUrl))
                    {

                        return Redirect(model.ReturnUrl);
                    }
                    else
                    {
                        return LocalRedirect(_homePageHelper.GetStartPage());
                    }
                }
                else
                {
                    // The error key and text start as invalid credentials. A communication error
                    // or a not-valid-to-login error replaces both; GetErrorType returns one type,
                    // so at most one replacement applies.
                    var errorKey = "InvalidCredentials";
                    var errorText = "Invalid credentials.";
                    if (ServiceStatusErrorHandler.GetErrorType(loginStatus) == ServiceStatusErrorType.CommunicationError)
                    {
                        errorKey = "ErrorCommunication";
                        errorText = "Auto login failed! Authentication service not currently available, please try again later!";
                    }
                    if (ServiceStatusErrorHandler.GetErrorType(loginStatus) == ServiceStatusErrorType.NotValidToLoginError)
                    {
                        errorKey = "ErrorNotValidToLogin";
                        errorText = "User is invalid to login in. Probably due to the user being inactive or missing essential data!";
                    }
                    ModelState.AddModelError(errorKey, errorText);
                }
            }


            // Add provider info for return page in case of error
            AddProviderInfo(model);

            return View(model);
        }

        [HttpGet]
        public IActionResult Logout()
        {
            // Sign-out is delegated to the auth service. The AD auto-login cookies are left as
            // they are, so the next visit to GET Login may auto-login again unless
            // LogoutAndPreventAutoLogin was used.
            _authWebAppService.Logout(HttpContext);

            return LocalRedirect(_homePageHelper.GetStartPage());
        }

        [HttpGet]
        public async System.Threading.Tasks.Task<IActionResult> ExternalLogin(string provider, string returnUrl)
        {
            // Both external-login actions pass the controller itself, so the service can build the
            // challenge, redirect or view result on it. Its result is returned unchanged.
            var externalLoginResult = await _authExternalProvidersWebAppService.ExternalLogin(this, provider, returnUrl);
            return externalLoginResult;
        }

        [HttpGet]
        public async System.Threading.Tasks.Task<IActionResult> ExternalLoginCallback()
        {
            var externalLoginResult = await _authExternalProvidersWebAppService.ExternalLoginCallback(this);
            return externalLoginResult;
        }

        [Authorize]
        [HttpGet]
        public async System.Threading.Tasks.Task<IActionResult> ChooseTenantSignedIn(string returnUrl, bool checkTenantSession = true)
        {
            var user = this.User;
            if (user != null && user.Claims != null)
            {
                // Returns the tenant the user last chose, if any, from the selection store. It is
                // reused only if it is still among the user's "tid" claims.
                var userSelectedTenantId = _userTenantSelectionService.GetLastSelectedTenantId(user.UserId());
                var userSelectedTenantName = _userTenantSelectionService.GetLastSelectedTenantName(user.UserId());

                var allClaims = user.Claims.ToList();
                var tidClaims = allClaims.Where(x => x.Type == "tid").ToList();
                string tenantId = null;
                string tenantName = null;
                var activeTenantIdCookie = HttpContext.GetActiveTenantIdCookie();
                var activeTenantNameCookie = HttpContext.GetActiveTenantNameCookie();
                // Example: with tid claims A and B, a stored selection B and checkTenantSession
                // true, B is chosen without showing the picker. With checkTenantSession false, or
                // a stored tenant C the user no longer has, nothing is chosen here.
                if (userSelectedTenantId != null && tidClaims.Any(x => x.Value == userSelectedTenantId) && checkTenantSession)
                {
                    tenantId = userSelectedTenantId;
                    tenantName = _accountHelperService.TryResolveTenantName(tenantId, allClaims);
                }
                // A user with a single tenant gets it chosen automatically whenever either
                // active-tenant cookie is missing, even if a stored selection was applied above.
                // With one tenant and both cookies present and no usable stored selection,
                // tenantId stays null and the picker is shown.
                if (tidClaims.Count == 1)
                {
                    if (activeTenantIdCookie == null || activeTenantNameCookie == null)
                    {
                        tenantId = tidClaims.ElementAt(0).Value;
                        tenantName = _accountHelperService.TryResolveTenantName(tenantId, allClaims);
                    }
                }
                // A tenant is applied only when both id and name are known. A name that
                // TryResolveTenantName cannot supply sends the user to the picker instead.
                if (!String.IsNullOrEmpty(tenantId) && !String.IsNullOrEmpty(tenantName))
                {
                    // An inactive tenant stops the flow before any cookie is written, and the user
                    // is sent to the TenantNotActive page with the id.
                    var isValidTenant = _allowedTenantService.IsActive(tenantId);
                    if (!isValidTenant)
                    {
                        return RedirectToAction(nameof(TenantNotActive), new
                        {
                            id = tenantId
                        });
                    }
                    HttpContext.AddAuthCookies(tenantId, tenantName, allClaims);
                    // The selection store is written only when the id or the name differ from the
                    // stored values, so repeated visits with the same tenant do not add entries.
                    if (userSelectedTenantId != tenantId || userSelectedTenantName != tenantName)
                    {
                        _userTenantSelectionService.Add(user.UserId(), tenantId, tenantName, allClaims, null);
                    }
                }
                else
                {
                    // more then 1 tenants or no tenant found so choose tenant 
                    var viewModel = BuildChooseTenantSignedInViewModel(allClaims, returnUrl);
                    return View(viewModel);
                }

                if (!IsUrlValid(returnUrl))
                {
                    return LocalRedirect(_homePageHelper.GetStartPage());
                }
                else
                {
                    return Redirect(returnUrl);
                }
            }
            // Reached only when there is no principal or claims collection; an empty picker model
            // is shown.
            return View(new ChooseTenantSignedInViewModel());
        }

        
        /// <summary>
        /// Receives the tenant picked in the picker view and accepts both GET and POST. The posted
        /// tenantId must match one of the user's own "tid" claims, otherwise the request goes to
        /// AccessDenied. tenantName is taken from the request as given.
        /// </summary>
        [HttpPost]
        [HttpGet]
        [Authorize]
        public IActionResult ChoosedTenantSignedIn(string tenantId, string tenantName, string returnUrl)
        {
            var user = this.User;
            var allClaims = user.Claims.ToList();
            if (allClaims.Any(x => x.Type == "tid" && x.Value == tenantId))
            {
                var isValidTenant = _allowedTenantService.IsActive(tenantId);
                if (!isValidTenant)
                {
                    return RedirectToAction(nameof(TenantNotActive), new
                    {
                        id = tenantId
                    });
                }

                // Order matters: cookies are set first, then the choice is stored, and only after
                // that are older selections pruned, so the newest entry is kept.
                HttpContext.AddAuthCookies(tenantId, tenantName, allClaims);
                _userTenantSelectionService.Add(user.UserId(), tenantId, tenantName, allClaims, null);
                _userTenantSelectionService.DeleteOldUserTenantSelections(user.UserId(), null);
                if (!IsUrlValid(returnUrl))
                {
                    return LocalRedirect(_homePageHelper.GetStartPage());
                }
                else
                {
                    return Redirect(returnUrl);
                }
            }
            else
            {
                return RedirectToAction("AccessDenied", "Account");
            }
        }

        /// <summary>
        /// Shows the tenant id and, when IAllowedTenantService knows the tenant, its Description as
        /// the display name. An unknown or null id leaves Name unset.
        /// </summary>
        [Authorize]
        public IActionResult TenantNotActive(string id = null)
        {
            var model = new TenantNotActiveViewModel
            {
                TenantId = id
            };

            var tenantInfo = _allowedTenantService.GetById(model.TenantId);
            if (tenantInfo != null)
            {
                model.Name = tenantInfo.Description;
            }

            return View(model);
        }

        /// <summary>
        /// Called by the client as a keep-alive. It returns true only when the claims were
        /// refreshed or the user was signed out. It returns false when refresh is disabled, the
        /// user is not valid, the refresh is not yet due, the service returns null, or the result
        /// is an error or another type.
        /// </summary>
        [HttpPost]
        public async System.Threading.Tasks.Task<JsonResult> KeepAliveLoginRefreshAsync()
        {
            if (_appSettings.ClaimsSettings.RefreshThreadEnabled)
            {
                var isValidUser = User.IsValidUser();
                if (isValidUser)
                {
                    var lastRefreshTimeUtc = _userClaimsRefreshService.GetLastRefreshTimeUtc(HttpContext);
                    // Refresh is due when the time since the last refresh, plus a 5-second margin,
                    // reaches the configured interval. Example: with RefreshTimeInMinutes 10 the
                    // limit is 600 s, so a call at 595 s or later refreshes and a call at 590 s
                    // does not.
                    if ((DateTime.UtcNow - lastRefreshTimeUtc).TotalSeconds + 5 >= _appSettings.ClaimsSettings.RefreshTimeInMinutes * 60)
                    {
                        var refreshResult = await _userClaimsRefreshService.RefreshClaimsAsync(User, HttpContext);
                        if (refreshResult != null)
                        {
                            var userName = User.Username();
                            if (refreshResult.RefreshResultType == RefreshResultType.UserClaimsRefreshed)
                            {
                                _logger.LogDebug($"KeepAliveLoginRefreshAsync is executed successful! User Claims been refreshed! UserName: {userName}");
                                // The refreshed claims are also pushed into the stored tenant
                                // selection, so a later ChooseTenantSignedIn works from current
                                // claim data.
                                _userTenantSelectionService.UpdateSecretData(User.UserId(), User.Claims.ToList());
                                return new JsonResult(true);
                            }
                            else if (refreshResult.RefreshResultType == RefreshResultType.SignedOut)
                            {
                                _logger.LogDebug($"KeepAliveLoginRefreshAsync is executed successful! User been signed out since no access to the application or deleted! UserName: {userName}");
                                return new JsonResult(true);
                            }
                            else if (refreshResult.RefreshResultType == RefreshResultType.Error)
                            {
                                _logger.LogWarning(refreshResult.ErrorException, $"KeepAliveLoginRefreshAsync Error! UserName: {userName}");
                                return new JsonResult(false);
                            }
                        }
                    }
                }
            }
            return new JsonResult(false);
        }

        [HttpGet]
        public IActionResult LogoutAndPreventAutoLogin()
        {
            // The prevent flag is set only when the session came from auto-login, which GET Login
            // records on success. Plain password logins log out normally and stay eligible for
            // auto-login.
            if (HttpContext.IsAuthADAutoLoginCookieInUse())
            {
                HttpContext.SetAuthADAutoLoginCookieInUsePrevent();
            }
            // Redirecting to Logout, rather than signing out here, keeps a single sign-out path
            // and lets the new cookie reach the browser before the next request.
            return RedirectToAction("Logout", "AccountLocal");
        }

        [HttpGet]
        public IActionResult ClearAutoLogin()
        {
            // Deletes the AD auto-login cookie through the HttpContext helper and does not sign
            // the user out.
            HttpContext.DeleteAuthADAutoLoginCookie();
            return LocalRedirect(_homePageHelper.GetStartPage());
        }

        
        [HttpGet]
        public IActionResult ImpersonateLoginBack()
        {
            // The cookie holds the user to return to, and sign-in is by name only with no password
            // check, so only a value that ImpersonateController protected is read. The cookie is
            // removed only after a successful sign-in, so a failed return can be retried.
            var impersonateUserName = this.HttpContext.GetGeneralCookie("ImpersonateUserName", true, protect: true);
            // With no cookie value, or a failed sign-in, the user goes to the start page
            // unchanged.
            if (!string.IsNullOrEmpty(impersonateUserName))
            {
                var loginStatus = _authWebAppService.LoginByUserName(impersonateUserName, HttpContext);
                if (loginStatus.StatusOk)
                {
                    this.HttpContext.DeleteGeneralCookie("ImpersonateUserName");
                }
            }
            return LocalRedirect(_homePageHelper.GetStartPage());
        }

        /// <summary>
        /// Register a new user
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public IActionResult RegisterPublicUser()
        {
            // Self-registration is hidden behind RegisterPublicUserSettings.Enabled. The POST
            // action checks it again, so posting directly is refused the same way.
            if (!_appSettings.RegisterPublicUserSettings.Enabled)
            {
                return RedirectToAction("AccessDenied", "Account");
            }
            var model = new RegisterUserViewModel();
            return View(model);
        }

        /// <summary>
        /// Register a new user
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult RegisterPublicUser(RegisterUserViewModel model)
        {
            if (!_appSettings.RegisterPublicUserSettings.Enabled)
            {
                return RedirectToAction("AccessDenied", "Account");
            }

            // The manual checks run only after model validation passes. Their messages go to
            // model.Errors, not ModelState, and any of them sends the form back without contacting
            // the auth service.
            if (ModelState.IsValid)
            {
                if (string.IsNullOrEmpty(model.UserInfo.DisplayName))
                {
                    model.Errors.Add("DisplayName is empty");
                }
                if (string.IsNullOrEmpty(model.UserInfo.FirstName))
                {
                    model.Errors.Add("FirstName is empty");
                }

                if (string.IsNullOrEmpty(model.Username))
                {
                    model.Errors.Add("Username is empty");
                }

                if (string.IsNullOrEmpty(model.Password))
                {
                    model.Errors.Add("Password is empty");
                }

                if (string.IsNullOrEmpty(model.ConfirmPassword))
                {
                    model.Errors.Add("ConfirmPassword is empty");
                }
                // The two passwords are compared, ordinal and case-sensitive, only when both are
                // present, so an empty field reports "is empty" and not a mismatch.
                if (!string.IsNullOrEmpty(model.Password) && !string.IsNullOrEmpty(model.ConfirmPassword))
                {

                    if (!model.Password.Equals(model.ConfirmPassword))
                    {
                        model.Errors.Add("Password and ConfirmPassword differs");
                    }
                }

                if (model.Errors.Any())
                {
                    return View(model);
                }

                // Every self-registered user gets AccountType.Client, the configured default
                // tenant and the ClientId of the application's sync API client. None of these can
                // be set from the form.
                var tenantId = _appSettings.RegisterPublicUserSettings.DefaultUserTenantId;
                var applicationClient = _applicationConfig.GetApplicationSyncApiClient();

                var registerModel = new RegisterUserModel()
                {
                    DisplayName = model.UserInfo.DisplayName,
                    FirstName = model.UserInfo.FirstName,
                    LastName = model.UserInfo.LastName,
                    MainPhone = model.UserInfo.MainPhone,
                    WorkPhone = model.UserInfo.WorkPhone,
                    Email = model.UserInfo.Email,
                    OtherEmail = model.UserInfo.OtherEmail,
                    Website = model.UserInfo.Website,
                    Description = model.UserInfo.Description,
                    UserName = model.Username,
                    Password = model.Password,
                    AccountType = AccountType.Client,
                    TenantId = tenantId,
                    ClientId = applicationClient.ClientId
                };

                // A null result is treated as a connection problem, a failed result copies the
                // service's own error texts into the form, and success leads to a redirect.
                var returnModel = _authWebAppService.RegisterUser(registerModel, true);

                if (returnModel != null)
                {
                    if (returnModel.IsSuccess)
                    {
                        // With auto-login after registration on, the new user is signed in by name
                        // only. If that sign-in fails, the user lands on the Login page to sign in
                        // by password.
                        if (_appSettings.RegisterPublicUserSettings.AutoLoginWhenRegistrationSuccess)
                        {
                            var loginStatus = _authWebAppService.LoginByUserName(registerModel.UserName, HttpContext);
                            if (loginStatus.StatusOk)
                            {
                                return LocalRedirect(_homePageHelper.GetStartPage());
                            }
                            else
                            {
                                return RedirectToAction("Login", "AccountLocal");
                            }
                        }
                        else
                        {
                            return RedirectToAction("Login", "AccountLocal");
                        }
                    }
                    else
                    {
                        if (returnModel.Errors != null)
                        {
                            foreach (var errorItem in returnModel.Errors)
                            {
                                model.Errors.Add(errorItem);
                            }
                        }
                    }
                }
                else
                {
                    model.Errors.Add("An unexpected error has occurred when register user. Check the connection!");
                }

            }

            return View(model);
        }


        private static bool IsUrlValid(string returnUrl)
        {
            return !string.IsNullOrWhiteSpace(returnUrl)
                && Uri.IsWellFormedUriString(returnUrl, UriKind.Relative)
                && !returnUrl.StartsWith("//", StringComparison.Ordinal)
                && !returnUrl.StartsWith("/\\", StringComparison.Ordinal)
                && !returnUrl.StartsWith("\\", StringComparison.Ordinal);
        }

        
        private ChooseTenantSignedInViewModel BuildChooseTenantSignedInViewModel(IEnumerable<Claim> userClaims, string returnUrl)
        {
            // Without claims, or without a non-empty "name" claim, an empty model is returned, so
            // the picker shows no tenants.
            if (userClaims != null && userClaims.Any())
            {
                var displayNameClaim = userClaims.FirstOrDefault(x => x.Type == "name");
                if (displayNameClaim != null)
                {
                    if (!string.IsNullOrEmpty(displayNameClaim.Value))
                    {
                        // The allowed-tenant list is loaded once, before the loop, and not once
                        // for each claim.
                        var allAllowedTenants = _allowedTenantService.GetAll(null);
                        var name = displayNameClaim.Value;
                        var tidClaims = userClaims.Where(x => x.Type == "tid").ToList();
                        var tenants = new List<ChooseTenantSignedInViewModel.TenantLocalViewModelModel>();
                        foreach (var tenantIdClaim in tidClaims)
                        {
                            var tenantItem = new ChooseTenantSignedInViewModel.TenantLocalViewModelModel()
                            {
                                TenantId = tenantIdClaim.Value,
                                Name = _accountHelperService.TryResolveTenantName(tenantIdClaim.Value, userClaims),
                                IsActive = _allowedTenantService.IsActive(tenantIdClaim.Value)
                            };
                            var allowedTenantItem = allAllowedTenants.FirstOrDefault(x => x.TenantId == tenantIdClaim.Value);
                            if (allowedTenantItem != null)
                            {
                                tenantItem.Name = allowedTenantItem.Description;
                            }
                            tenants.Add(tenantItem);
                        }

                        // LINQ ordering is stable, so the list ends up sorted by Name. Tenants
                        // with the same Name stay in IsActive order, inactive (false) before
                        // active (true).
                        tenants = tenants.OrderBy(x => x.IsActive).OrderBy(x => x.Name).ToList();

                        var viewModel = new ChooseTenantSignedInViewModel()
                        {
                            UserDisplayName = name,
                            Tenants = tenants,
                            ReturnUrl = returnUrl
                        };

                        return viewModel;
                    }
                }
            }
            return new ChooseTenantSignedInViewModel();
        }
        
        private LoginBaseViewModel BuildLoginViewModel(string returnUrl)
        {
            // Provider info is filled first. RememberLogin then takes its default from
            // AuthSettings, and the user can change it on the form.
            var loginBaseViewModel = AddProviderInfo(new LoginBaseViewModel());
            loginBaseViewModel.ReturnUrl = returnUrl;
            loginBaseViewModel.RememberLogin = _appSettings.AuthSettings.RememberLogin;
            return loginBaseViewModel;
        }

       
        /// <summary>
        /// Changes and returns the same instance, so callers can use it inline. Example: if one
        /// external provider is configured, EnableLocalLogin is false even when
        /// AccountBaseOptions.AllowLocalLogin is true. With no providers (null or empty), local
        /// login follows that option alone.
        /// </summary>
        private LoginBaseViewModel AddProviderInfo(LoginBaseViewModel loginBaseViewModel)
        {
            var providers = _authExternalProvidersWebAppService.GetExternalProviders();
            bool allowLocalLogin = true;

            if (providers != null && providers.Any())
            {
                allowLocalLogin = false;
            }
            loginBaseViewModel.EnableLocalLogin = allowLocalLogin && AccountBaseOptions.AllowLocalLogin;
            loginBaseViewModel.AllowRememberLogin = AccountBaseOptions.AllowRememberLogin;
            loginBaseViewModel.ExternalProviders = providers;

            return loginBaseViewModel;

        }
    }
}
