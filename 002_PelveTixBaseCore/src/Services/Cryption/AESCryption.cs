/*
 * Encrypts and decrypts byte arrays with AES in CBC mode with PKCS7 padding, using one Base64 key
 * given at construction. Encryption draws a fresh IV and writes a version byte, then the IV, then
 * the cipher text. Decryption checks the input's length to decide whether to take the IV from that
 * header or use the zero IV. Both paths first call SetAesProperties, which sets the key, a default
 * IV and the mode.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace PelveTix.Base.Core.Services.Cryption
{
    public class AESCryption
    {
        private const byte IvVersion = 1;
        /// <summary>
        /// Base64 text that is decoded again on every encryption or decryption;
        /// GenerateRandomBitKey returns keys in this form.
        /// </summary>
        private string _key;
        public AESCryption(string key)
        {
            _key = key;
        }

        public byte[] EncryptToByteArray(byte[] byteArray)
        {
            byte[] encrypted = null;
            using (Aes aesAlg = Aes.Create())
            {
                ICryptoTransform encryptor = CreateEncryptor(aesAlg);
                using (var msEncrypt = new MemoryStream())
                {
                    // A version byte and the message's own IV come first; see CreateDecryptor.
                    msEncrypt.WriteByte(IvVersion);
                    msEncrypt.Write(aesAlg.IV, 0, aesAlg.IV.Length);
                    using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        csEncrypt.Write(byteArray, 0, byteArray.Length);
                    }
                    // The stream is read only after the CryptoStream is disposed, because
                    // disposing it writes the final padded block. For 5 input bytes the result is
                    // 1 + 16 + 16 = 33 bytes.
                    encrypted = msEncrypt.ToArray();
                }
            }
            return encrypted;
        }

        public byte[] DecryptToByteArray(byte[] byteArray)
        {
            byte[] decrypted = null;
            using (Aes aesAlg = Aes.Create())
            {
                ICryptoTransform decryptor = CreateDecryptor(aesAlg, byteArray);
                using (var msDecrypt = new MemoryStream(byteArray))
                {
                    // Skips the 17-byte header when it is present: a 33-byte input gives 33 % 16
                    // == 1 and reading starts at 17, while a 32-byte input starts at 0.
                    msDecrypt.Position = byteArray.Length % aesAlg.IV.Length == 1 ? 1 + aesAlg.IV.Length : 0;
                    using (var csEncrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    using (var msPlain = new MemoryStream())
                    {
                        csEncrypt.CopyTo(msPlain);
                        decrypted = msPlain.ToArray();
                    }
                }
            }
            return decrypted;
        }

        public static string GenerateRandomBitKey(int length = 256)
        {
            using (Aes aesAlg = Aes.Create())
            {
                // Must be a size Aes accepts, such as 128, 192 or 256, or setting it throws.
                aesAlg.KeySize = length;
                aesAlg.GenerateKey();

                return Convert.ToBase64String(aesAlg.Key);
            }
        }

        private ICryptoTransform CreateEncryptor(Aes aesAlg)
        {
            SetAesProperties(aesAlg);
            // Replaces the zero IV set just above, so each message gets its own IV.
            aesAlg.GenerateIV();
            return aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);
        }

        /// <summary>
        /// Cipher text is a whole number of blocks: with one byte more it starts with the version byte
        /// and the IV it was made with; without, it is older data made with the all-zero IV.
        /// </summary>
        private ICryptoTransform CreateDecryptor(Aes aesAlg, byte[] byteArray)
        {
            SetAesProperties(aesAlg);
            if (byteArray.Length % aesAlg.IV.Length == 1)
            {
                // Copies bytes 1 to 16, right after the version byte.
                aesAlg.IV = byteArray.AsSpan(1, aesAlg.IV.Length).ToArray();
            }
            return aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);
        }

        private void SetAesProperties(Aes aesAlg)
        {
            byte[] key = Convert.FromBase64String(_key);
            byte[] iv = new byte[(aesAlg.BlockSize / 8)];

            aesAlg.Key = key;
            aesAlg.IV = iv;

            aesAlg.Mode = CipherMode.CBC;
            aesAlg.Padding = PaddingMode.PKCS7;
        }
    }
}
