using System.Security.Cryptography;
using System.Text;
using PelveTix.Base.Core.Services.Cryption;
using Xunit;

namespace PelveTix.Tests.BaseCore;

public class CryptionTests
{
    private static readonly byte[] Plain = Encoding.UTF8.GetBytes("Secret value ÆØÅ 1234567890");

    [Fact]
    public void Aes_RoundTrip_UsesFreshIv_AndStillReadsZeroIvCipherText()
    {
        var key = AESCryption.GenerateRandomBitKey();
        var aes = new AESCryption(key);

        var cipher = aes.EncryptToByteArray(Plain);

        Assert.NotEqual(Plain, cipher);
        Assert.NotEqual(cipher, aes.EncryptToByteArray(Plain));
        Assert.Equal(Plain, aes.DecryptToByteArray(cipher));

        using var zeroIv = Aes.Create();
        zeroIv.Key = Convert.FromBase64String(key);
        Assert.Equal(Plain, aes.DecryptToByteArray(zeroIv.EncryptCbc(Plain, new byte[16])));
    }

    [Fact]
    public void AesGcm_RoundTrip_UsesFreshNonce_AndRejectsTamperedCipherText()
    {
        var gcm = new AesGcmCryption(AesGcmCryption.GenerateRandomBitKey());

        var package = gcm.EncryptToBase64String(Plain);

        Assert.NotEqual(package, gcm.EncryptToBase64String(Plain));
        Assert.Equal(Plain, gcm.DecryptFromBase64String(package));

        var tampered = Convert.FromBase64String(package);
        tampered[^1] ^= 0x01;
        Assert.ThrowsAny<CryptographicException>(() => gcm.DecryptToByteArray(tampered));
    }
}
