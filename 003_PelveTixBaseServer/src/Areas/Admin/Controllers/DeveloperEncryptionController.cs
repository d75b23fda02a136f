/*
 * Developer-only pages for trying CryptionHelper's code-based encryption. They offer a fixed
 * self-test with two preset pairs and an interactive form that encrypts or decrypts a value with a
 * chosen code. Every form action renders the shared EncryptDecryptValue view with a fresh model,
 * filling the encrypt side, the decrypt side or both, and reports failures through ErrorList.
 * Nullable checks are disabled, so string parameters missing from the query arrive as null.
 */
#nullable disable
using System;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.TestDevelop;
using PelveTix.Shared.Core.Helpers.Cryption;

namespace PelveTix.Base.Server.Areas.Admin.Controllers;

[Area("Admin")]
[Authorize(Policy = "PelveTix_Base_Policy_Developer")]
public class DeveloperEncryptionController : Controller
{
    /// <summary>
    /// Preset code and value pairs used by the self-test and as defaults for
    /// EncryptDecryptValueIndex.
    /// </summary>
    private const string _defaulEncryptCode = "id";
    private const string _defaulEncryptValue = "pass";
    private const string _defaulEncryptCode2 = "id2";
    private const string _defaulEncryptValue2 = "pass2";

    /// <summary>
    /// Sending "?" as either the code or the value to EncryptDecryptValueIndex returns an empty
    /// form instead of running a round trip.
    /// </summary>
    public const string ClearParam = "?";

    public DeveloperEncryptionController()
    {

    }

    public IActionResult Index()
    {
        return View();
    }


    public IActionResult Encryption()
    {
        var model = new EncryptionTestViewModel
        {
            Code = _defaulEncryptCode,
            Value = _defaulEncryptValue,
            Code2 = _defaulEncryptCode2,
            Value2 = _defaulEncryptValue2
        };

        // Each pair is encrypted and immediately decrypted with the same code; a failed round trip
        // throws, so the page shows an error instead of the model.
        model.EncryptedValue = CryptionHelper.Encrypt(model.Code, model.Value);

        var resultModel = CryptionHelper.TryDecrypt(model.Code, model.EncryptedValue);

        if (resultModel.Result != AuthCryptionDecryptResultType.Success)
        {
            throw new Exception("Failed to decrypt!!!");
        }

        model.EncryptedValue2 = CryptionHelper.Encrypt(model.Code2, model.Value2);

        resultModel = CryptionHelper.TryDecrypt(model.Code2, model.EncryptedValue2);

        if (resultModel.Result != AuthCryptionDecryptResultType.Success)
        {
            throw new Exception("Failed to decrypt2!!!");
        }


        return View(model);
    }



    public IActionResult EncryptDecryptValueIndex(string code = _defaulEncryptCode, string value = _defaulEncryptValue)
    {
        // With no query parameters the defaults "id" and "pass" apply, so the page opens already
        // filled; for example, ?code=? clears it.
        if (code.Equals(ClearParam) || value.Equals(ClearParam))
        {
            var newModel = new EncryptDecryptValueTestViewModel();

            return View("EncryptDecryptValue", newModel);
        }

        var model = new EncryptDecryptValueTestViewModel()
        {
            EncryptCode = code,
            EncryptValue = value,
            EncryptEncryptedValue = string.Empty,
            DecryptCode = code,
            DecryptValue = string.Empty,
        };

        try
        {
            // The round trip checks that the code can decrypt its own output before offering the
            // ciphertext on the decrypt side.
            var encryptedValue = CryptionHelper.Encrypt(code, value);
            var resultModel = CryptionHelper.TryDecrypt(code, encryptedValue);

            if (resultModel.Result == AuthCryptionDecryptResultType.Success)
            {
                model.SuccessResult = string.Empty;
                // On success the ciphertext goes into the decrypt field and SuccessResult stays
                // empty, so the decrypt side of the form is prefilled with it.
                model.DecryptEncryptedValue = encryptedValue;
            }
            else
            {
                var error = $"Error using code: {code} with encrypted value: {resultModel.DecryptedString}. DecryptResult: {resultModel.Result}";
                model.ErrorList.Add(error);
                model.DecryptEncryptedValue = string.Empty;
            }
        }
        catch (Exception ex)
        {
            // Exceptions from Encrypt or TryDecrypt are reported in the view instead of failing
            // the request.
            model.ErrorList.Add("Exception occured when trying to EncryptDecryptValueIndex! Message: " + ex.Message);
        }


        return View("EncryptDecryptValue", model);
    }

    public IActionResult EncryptValue(string encryptCode, string encryptValue)
    {
        var model = new EncryptDecryptValueTestViewModel()
        {
            EncryptCode = encryptCode,
            EncryptValue = encryptValue
        };

        try
        {
            // Only the encrypt side is set; the decrypt fields stay unset in this model.
            model.EncryptEncryptedValue = CryptionHelper.Encrypt(model.EncryptCode, model.EncryptValue);
            model.SuccessResult = $"Encrypted Value: {model.EncryptEncryptedValue}";
        }
        catch (Exception ex)
        {
            model.ErrorList.Add("Exception occured when trying to EncryptValue! Message: " + ex.Message);
        }


        return View("EncryptDecryptValue", model);
    }

    public IActionResult DecryptValue(string decryptCode, string decryptEncryptedValue)
    {
        var model = new EncryptDecryptValueTestViewModel()
        {
            DecryptCode = decryptCode,
            DecryptEncryptedValue = decryptEncryptedValue,
        };

        try
        {
            // A non-success result is not an exception: it is added to ErrorList along with the
            // code and the ciphertext, and DecryptValue is cleared.
            var resultModel = CryptionHelper.TryDecrypt(model.DecryptCode, model.DecryptEncryptedValue);

            if (resultModel.Result == AuthCryptionDecryptResultType.Success)
            {
                model.SuccessResult = $"Decrypted Value: {resultModel.DecryptedString}";
                model.DecryptValue = resultModel.DecryptedString;
            }
            else
            {
                var error = $"Error using code: {decryptCode} with encrypted value: {decryptEncryptedValue}. DecryptResult: {resultModel.Result}";
                model.ErrorList.Add(error);
                model.DecryptValue = string.Empty;
            }
        }
        catch (Exception ex)
        {
            model.ErrorList.Add("Exception occured when trying to DecryptValue! Message: " + ex.Message);
        }

        return View("EncryptDecryptValue", model);
    }




}
