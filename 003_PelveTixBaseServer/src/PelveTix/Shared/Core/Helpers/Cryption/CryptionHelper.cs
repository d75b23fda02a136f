/*
 * Builds AesOperation instances preset with the UsingKey constant, so every caller of
 * CreateAesOperation gets its own operation set up with the same key.
 */
using PelveTix.Auth.Contract.Cryption;

namespace PelveTix.Shared.Core.Helpers.Cryption
{
    public sealed class CryptionHelper
    {
        #region Constants

        public const string UsingKey = "<ENCRYPTION_KEY_PLACEHOLDER>";

        #endregion Constants

        #region Public Methods and Operators

        /// <summary>
        /// Creates a new AesOperation on each call and passes UsingKey to AddUsingKey before
        /// returning it.
        /// </summary>
        public static AesOperation CreateAesOperation()
        {
            var aesChecksum = new AesOperation();
            aesChecksum.AddUsingKey(UsingKey);
            return aesChecksum;
        }

        #endregion Public Methods and Operators
    }
}
