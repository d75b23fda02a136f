/*
 * Guards the crypt manager's byte-array encryption and decryption by rejecting null or empty input
 * before delegating to it.
 */
using System;

namespace PelveTix.Base.Core.Services.FileStorage
{
    public class FileStorageEncryptionService
    {

        private readonly FileStorageCryptionManager _cryptionManager;

        public FileStorageEncryptionService(FileStorageCryptionManager encryptionManager)
        {
            _cryptionManager = encryptionManager;
        }
            
        public byte[] EncryptToByteArray(byte[] byteArray)
        {
            // An empty array counts as missing, so both null and zero-length input raise
            // ArgumentNullException before any key is fetched.
            if (byteArray == null || byteArray.Length == 0)
            {
                throw new ArgumentNullException("Encrypt failed! Byte array is null or empty!");
            }

            return _cryptionManager.EncryptToByteArray(byteArray);
        }

        public byte[] DecryptToByteArray(byte[] byteArray)
        {

            // Decryption uses the same check, so an empty ciphertext never reaches AESCryption.
            if (byteArray == null || byteArray.Length == 0)
            {
                throw new ArgumentNullException("Decrypt failed! Byte array is null or empty!");
            }

            return _cryptionManager.DecryptToByteArray(byteArray);
        }

    }
}
