using System.Security.Cryptography;
using System.Text;
using PelveTix.Base.Core.Services.Cryption;
using Xunit;

namespace PelveTix.Tests.BaseCore;

public class CryptionTests
{
    private static readonly byte[] Plain = Encoding.UTF8.GetBytes("Secret value ÆØÅ 1234567890");

    [Fact]
    public void Aes_RoundTrip_IsDeterministic()
    {
        var aes = new AESCryption(AESCryption.GenerateRandomBitKey());

        var cipher = aes.EncryptToByteArray(Plain);

        Assert.NotEqual(Plain, cipher);
        // AESCryption is deterministic: one key and one input always give the same cipher.
        Assert.Equal(cipher, aes.EncryptToByteArray(Plain));
        Assert.Equal(Plain, aes.DecryptToByteArray(cipher));
    }

    [Fact]
    public void AesGcm_RoundTrip_UsesFreshNonce_AndRejectsTamperedCipherText()
    {
        var gcm = new AesGcmCryption(AesGcmCryption.GenerateRandomBitKey());

        var package = gcm.EncryptToBase64String(Plain);

        // Each GCM encryption uses a fresh nonce, so the same input gives different packages.
        Assert.NotEqual(package, gcm.EncryptToBase64String(Plain));
        Assert.Equal(Plain, gcm.DecryptFromBase64String(package));

        var tampered = Convert.FromBase64String(package);
        // Flipping one bit of the decoded package must make authentication fail.
        tampered[^1] ^= 0x01;
        Assert.ThrowsAny<CryptographicException>(() => gcm.DecryptToByteArray(tampered));
    }
}
