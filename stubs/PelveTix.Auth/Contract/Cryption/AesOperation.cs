// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Contract.Cryption
{
    /// <summary>
    /// AES encryption keyed by the key given to AddUsingKey together with a per-value code (a user
    /// id, a custom field id): the AES key is derived from both with PBKDF2, so a value encrypted
    /// with one code cannot be decrypted with another. The output is Base64 of salt, IV and cipher
    /// text.
    /// </summary>
    public class AesOperation : IAuthContractCryptionHandler
    {
        private const int SaltSize = 16;
        private const int KeySize = 32;
        private const int Iterations = 10000;

        private string _usingKey;

        public void AddUsingKey(string usingKey)
        {
            if (string.IsNullOrEmpty(usingKey))
            {
                throw new ArgumentException("Key is missing!", nameof(usingKey));
            }

            _usingKey = usingKey;
        }

        public string EncryptStringWithCode(string code, string plainText)
        {
            if (plainText == null)
            {
                throw new ArgumentNullException(nameof(plainText));
            }

            var salt = RandomNumberGenerator.GetBytes(SaltSize);
            using var aes = Aes.Create();
            aes.Key = DeriveKey(code, salt);
            aes.GenerateIV();

            using var output = new MemoryStream();
            output.Write(salt, 0, salt.Length);
            output.Write(aes.IV, 0, aes.IV.Length);
            var plainBytes = Encoding.UTF8.GetBytes(plainText);
            var cipherBytes = aes.EncryptCbc(plainBytes, aes.IV);
            output.Write(cipherBytes, 0, cipherBytes.Length);
            return Convert.ToBase64String(output.ToArray());
        }

        /// <summary>
        /// Throws (FormatException, CryptographicException) when the text was not encrypted with this
        /// key and code.
        /// </summary>
        public string DecryptStringWithCode(string code, string encryptedText)
        {
            if (encryptedText == null)
            {
                throw new ArgumentNullException(nameof(encryptedText));
            }

            var data = Convert.FromBase64String(encryptedText);
            using var aes = Aes.Create();
            var ivSize = aes.BlockSize / 8;
            if (data.Length <= SaltSize + ivSize)
            {
                throw new CryptographicException("Encrypted text is too short.");
            }

            var salt = data.AsSpan(0, SaltSize).ToArray();
            var iv = data.AsSpan(SaltSize, ivSize).ToArray();
            aes.Key = DeriveKey(code, salt);
            var plainBytes = aes.DecryptCbc(data.AsSpan(SaltSize + ivSize), iv);
            return Encoding.UTF8.GetString(plainBytes);
        }

        private byte[] DeriveKey(string code, byte[] salt)
        {
            if (string.IsNullOrEmpty(_usingKey))
            {
                throw new InvalidOperationException("No key added! Call AddUsingKey first.");
            }

            var password = _usingKey + ":" + (code ?? string.Empty);
            return Rfc2898DeriveBytes.Pbkdf2(password, salt, Iterations, HashAlgorithmName.SHA256, KeySize);
        }
    }
}
