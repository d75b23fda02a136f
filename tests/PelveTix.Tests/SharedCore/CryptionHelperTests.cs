using PelveTix.Shared.Core.Helpers.Cryption;
using Xunit;

namespace PelveTix.Tests.SharedCore;

public class CryptionHelperTests
{
    [Fact]
    public void EncryptThenTryDecrypt_WithTheSameCode_GivesThePlainText()
    {
        // The first argument is the code the text is keyed to. Decrypting needs the same code.
        var encrypted = CryptionHelper.Encrypt("CFI00001", "Secret value");

        Assert.NotEqual("Secret value", encrypted);
        var result = CryptionHelper.TryDecrypt("CFI00001", encrypted);
        Assert.Equal(AuthCryptionDecryptResultType.Success, result.Result);
        Assert.Equal("Secret value", result.DecryptedString);
        Assert.Equal("Secret value", CryptionHelper.Decrypt("CFI00001", encrypted));
    }

    [Fact]
    public void TryDecrypt_ReportsEmptyInput_AndFailsWithTheExceptionOnBadText()
    {
        // An empty code gives null instead of an encrypted text.
        Assert.Null(CryptionHelper.Encrypt("", "x"));
        Assert.Equal(AuthCryptionDecryptResultType.EmptyCodeOrText, CryptionHelper.TryDecrypt("CFI00001", null).Result);

        // TryDecrypt reports a failure and carries the exception instead of throwing. Decrypt
        // gives null for the same input.
        var failed = CryptionHelper.TryDecrypt("CFI00001", "not encrypted text");

        Assert.Equal(AuthCryptionDecryptResultType.DecryptFailed, failed.Result);
        Assert.NotNull(failed.Exception);
        Assert.Null(failed.DecryptedString);
        Assert.Null(CryptionHelper.Decrypt("CFI00001", "not encrypted text"));
    }
}
