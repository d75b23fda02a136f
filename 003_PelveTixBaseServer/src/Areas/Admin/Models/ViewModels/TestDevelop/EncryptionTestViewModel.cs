/*
 * Two independent sets of code, encrypted value and plain value.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.TestDevelop;

public class EncryptionTestViewModel
{

    public string Code { get; set; }
    public string EncryptedValue { get; set; }
    public string Value { get; set; }

    public string Code2 { get; set; }
    public string EncryptedValue2 { get; set; }
    public string Value2 { get; set; }
}
