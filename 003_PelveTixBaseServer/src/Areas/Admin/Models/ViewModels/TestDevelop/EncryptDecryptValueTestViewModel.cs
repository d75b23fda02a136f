/*
 * Holds the input and output of an encrypt-decrypt test, with an error list and a success message.
 */
using System.Collections.Generic;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.TestDevelop;

public class EncryptDecryptValueTestViewModel
{
    public EncryptDecryptValueTestViewModel()
    {
        // The error list starts empty; the explicit null initialisers below match the defaults.
        ErrorList = new List<string>();
    }
    public List<string> ErrorList { get; set; }
    public string SuccessResult { get; set; } = null;

    public string EncryptCode { get; set; } = null;
    public string EncryptValue { get; set; } = null;
    public string EncryptEncryptedValue { get; set; } = null;

    public string DecryptCode { get; set; }
    public string DecryptValue { get; set; }
    public string DecryptEncryptedValue { get; set; }
}
