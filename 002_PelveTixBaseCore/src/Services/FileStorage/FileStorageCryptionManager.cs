/*
 * Wraps AES encryption and decryption of byte arrays around a key from the injected key manager.
 * The key is fetched lazily on first use and cached in _key. Each call builds a new AESCryption
 * from that key.
 */
using PelveTix.Base.Core.Services.Cryption;

namespace PelveTix.Base.Core.Services.FileStorage
{
    public class FileStorageCryptionManager
    {

        private readonly IKeyManager _keyManager;
        private string _key;

        public FileStorageCryptionManager(IKeyManager keyManager)
        {
            _keyManager = keyManager;
        }
            
        /// <summary>
        /// Asks the key manager only while _key is null. After a non-null key is cached, later
        /// reads reuse it and do not see key changes in the manager. If GetKey returns null, the
        /// next read asks again.
        /// </summary>
        private string Key
        {
            get
            {
                if (_key == null)
                {
                    _key = _keyManager.GetKey();
                }
                return _key;
            }
        }

        public byte[] EncryptToByteArray(byte[] byteArray)
        {
            AESCryption aesCryption = new AESCryption(Key);
            return aesCryption.EncryptToByteArray(byteArray);
        }

        public byte[] DecryptToByteArray(byte[] byteArray)
        {
            AESCryption aesCryption = new AESCryption(Key);
            return aesCryption.DecryptToByteArray(byteArray);
        }
    }
}
