/*
 * Lets signed-in users of the Admin area confirm their own password and decrypt a supplied value
 * with a code. Both actions answer with a JSON ServerResponse. CheckLogin delegates to
 * CheckPassword, which asks the account service to validate credentials. GetValue trims one
 * trailing quote before handing the value to CryptionHelper.TryDecrypt.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Shared.Server.Services;
using PelveTix.Shared.Core.Helpers.Cryption;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Server.Areas.Admin.Controllers
{
    public class ValidateEmbedResult
    {
        public ValidateEmbedResult()
        {
            // StatusCode starts at 403 Forbidden until a caller assigns another code.
            StatusCode = (int)HttpStatusCode.Forbidden;
        }
        public int StatusCode { get; set; }
        public string Error { get; set; }
        /// <summary>
        /// Success depends only on Error, so a result with no error message counts as a success
        /// even while StatusCode is still 403.
        /// </summary>
        public bool Success { get { if (string.IsNullOrEmpty(Error)) { return true; } else { return false; } } }

    }


    [Area("Admin")]
    [Authorize]
    public class EncryptionController : Controller
    {
        private readonly IAccountWebAppService _accountWebAppService;
        private readonly AppSettings _appSettings;


        public EncryptionController(IAccountWebAppService accountWebAppService, AppSettings appSettings)
        {
            _accountWebAppService = accountWebAppService;
            _appSettings = appSettings;
        }


        [HttpPost]
        public IActionResult CheckLogin(string password)
        {
            // The username comes from the signed-in user, so a caller can only check a password
            // against its own account.
            bool result = CheckPassword(User.Username(), password);

            var serverResponse = new ServerResponse<bool>()
            {
                Data = result
            };
            return Json(serverResponse);
        }

        [HttpPost]
        public IActionResult GetValue(string value, string code)
        {
            // Only one trailing double quote is removed: abc" becomes abc, while abc"" keeps one
            // quote and a leading quote stays.
            if (!string.IsNullOrEmpty(value) && value[value.Length - 1] == '\"')
            {
                value = value.Substring(0, value.Length - 1);
            }
            var decryptResult = CryptionHelper.TryDecrypt(code, value);



            var serverResponse = new ServerResponse<string>()
            {
                Data = decryptResult.Result == AuthCryptionDecryptResultType.Success ? decryptResult.DecryptedString : null,
                Errors = decryptResult.Result == AuthCryptionDecryptResultType.Success ? new List<string>() : new List<string>() { decryptResult.Exception.Message }
            };
            return Json(serverResponse);
        }



        /// <summary>
        /// True needs both an OK status and a non-null user; any exception is caught and returned
        /// as false, so CheckLogin cannot tell a service fault from a wrong password.
        /// </summary>
        private bool CheckPassword(string username, string password)
        {
            try
            {
                var response = _accountWebAppService.ValidateUserCredentials(username, password);
                var status = response.Item1;
                var user = response.Item2;

                if (status.StatusOk && user != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
