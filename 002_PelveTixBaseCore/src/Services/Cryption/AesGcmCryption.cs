/*
 * Wraps AES-GCM so that each encryption yields one self-contained byte package, holding a fresh
 * random nonce, the authentication tag and the ciphertext. Decryption slices that package apart in
 * the same order. The key is decoded once in the constructor and reused, while each call creates
 * and disposes its own AesGcm instance. The Base64 methods only add string encoding around the
 * byte-array methods, and GenerateRandomBitKey produces keys in the form the constructor accepts.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using static System.Convert;

namespace PelveTix.Base.Core.Services.Cryption;

/// <summary>
/// Encrypts and decrypts byte arrays using AES-GCM with byte-array packaging.
/// </summary>
public sealed class AesGcmCryption
{
    private const int NonceSize = 12;
    private const int TagSize = 16;

    private readonly byte[] _key;

    /// <param name="base64Key">128, 192 or 256-bit AES key encoded as Base64.</param>
    public AesGcmCryption(string base64Key)
    {
        if (string.IsNullOrWhiteSpace(base64Key)) throw new ArgumentException("Key cannot be null or empty.", nameof(base64Key));
        _key = FromBase64String(base64Key);

        // The length is checked after decoding, so a 44-character Base64 key gives 32 bytes and is
        // accepted as AES-256, while one decoding to 20 bytes is rejected.
        if (_key.Length != 16 && _key.Length != 24 && _key.Length != 32) throw new ArgumentException("AES key must be 128, 192 or 256 bits when decoded from Base64.", nameof(base64Key));
    }

    /// <summary>
    /// Encrypts plainBytes into a self-contained byte package:
    /// [12-byte nonce][16-byte tag][ciphertext bytes]
    /// </summary>
    public byte[] EncryptToByteArray(byte[] plainBytes)
    {
        if (plainBytes == null) throw new ArgumentNullException(nameof(plainBytes));

        // A new random nonce is drawn on every call and stored in the package, so the caller never
        // has to keep or supply one.
        byte[] nonce = RandomNumberGenerator.GetBytes(NonceSize);
        byte[] cipherBytes = new byte[plainBytes.Length];
        byte[] tag = new byte[TagSize];

        using var aesGcm = new AesGcm(_key, TagSize);
        aesGcm.Encrypt(nonce, plainBytes, cipherBytes, tag);

        // GCM ciphertext is as long as the input, so 5 plain bytes give a 12 + 16 + 5 = 33-byte
        // package, and an empty input still gives 28 bytes.
        byte[] result = new byte[NonceSize + TagSize + cipherBytes.Length];
        Buffer.BlockCopy(nonce, 0, result, 0, NonceSize);
        Buffer.BlockCopy(tag, 0, result, NonceSize, TagSize);
        Buffer.BlockCopy(cipherBytes, 0, result, NonceSize + TagSize, cipherBytes.Length);

        return result;
    }

    /// <summary>
    /// Decrypts a byte array produced by EncryptToByteArray.
    /// </summary>
    public byte[] DecryptToByteArray(byte[] encryptedPackage)
    {
        if (encryptedPackage == null) throw new ArgumentNullException(nameof(encryptedPackage));
        // A package of exactly 28 bytes passes this check and decrypts to an empty array.
        if (encryptedPackage.Length < NonceSize + TagSize) throw new ArgumentException("Encrypted data is too short.", nameof(encryptedPackage));

        byte[] nonce = new byte[NonceSize];
        byte[] tag = new byte[TagSize];
        byte[] cipherBytes = new byte[encryptedPackage.Length - NonceSize - TagSize];

        Buffer.BlockCopy(encryptedPackage, 0, nonce, 0, NonceSize);
        Buffer.BlockCopy(encryptedPackage, NonceSize, tag, 0, TagSize);
        Buffer.BlockCopy(encryptedPackage, NonceSize + TagSize, cipherBytes, 0, cipherBytes.Length);

        byte[] plainBytes = new byte[cipherBytes.Length];

        using var aesGcm = new AesGcm(_key, TagSize);
        // Decrypt verifies the tag before filling plainBytes, so a wrong key or any altered byte
        // throws a CryptographicException.
        aesGcm.Decrypt(nonce, cipherBytes, tag, plainBytes);
        return plainBytes;
    }

    ///<inheritdoc cref="EncryptToByteArray"/>
    public string EncryptToBase64String(byte[] plainBytes) => ToBase64String(EncryptToByteArray(plainBytes));

    /// <inheritdoc  cref="DecryptToByteArray"/>
    public byte[] DecryptFromBase64String(string encryptedBase64)
    {
        if (string.IsNullOrWhiteSpace(encryptedBase64)) throw new ArgumentException("Encrypted value cannot be null or empty.", nameof(encryptedBase64));
        return DecryptToByteArray(FromBase64String(encryptedBase64));
    }

    /// <summary>
    /// Generates a random AES key.
    /// Valid values: 128, 192, 256.
    /// </summary>
    public static string GenerateRandomBitKey(int length = 256)
    {
        // The length is in bits, so 256 gives 32 random bytes encoded as Base64.
        return length switch
        {
            128 or 192 or 256 => ToBase64String(RandomNumberGenerator.GetBytes(length / 8)),
            _ => throw new ArgumentOutOfRangeException(nameof(length), "AES key length must be 128, 192 or 256 bits."),
        };
    }
}
