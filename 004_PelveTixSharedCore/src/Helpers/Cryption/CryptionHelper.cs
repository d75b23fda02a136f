using PelveTix.Shared.Core.SharedImplementations.AuthContract;

namespace PelveTix.Shared.Core.Helpers.Cryption
{
    public class CryptionHelper
    {
        private const string UsingKey = "<encryption-key>";

        /// <summary>
        /// A new handler is built on every call, so no handler state is shared between calls.
        /// </summary>
        private static AuthContractCryptionHandler CreateCryptionHandler()
        {
            var cryptionHandler = new AuthContractCryptionHandler();
            cryptionHandler.AddUsingKey(UsingKey);
            return cryptionHandler;
        }

        /// <summary>
        /// Returns null without encrypting when either the code or the text is null or empty.
        /// </summary>
        public static string? Encrypt(string? code, string? plainText)
        {
            var cryptionHandler = CreateCryptionHandler();
            string? returnString = null;
            if (!string.IsNullOrEmpty(code) && !string.IsNullOrEmpty(plainText))
            {
                returnString = cryptionHandler.EncryptStringWithCode(code, plainText);
            }
            return returnString;
        }

        /// <summary>
        /// Never throws. Empty input maps to EmptyCodeOrText, and any exception, including one from
        /// building the handler, maps to DecryptFailed; every failure has its exception attached,
        /// whose message callers show. The second parameter holds the encrypted text.
        /// </summary>
        public static AuthCryptionDecryptResult TryDecrypt(string? code, string? plainText)
        {
            try
            {
                var cryptionHandler = CreateCryptionHandler();
                if (!string.IsNullOrEmpty(code) && !string.IsNullOrEmpty(plainText))
                {
                    var returnString = cryptionHandler.DecryptStringWithCode(code, plainText);
                    return new AuthCryptionDecryptResult(AuthCryptionDecryptResultType.Success) { DecryptedString = returnString };
                }
                else
                {
                    return new AuthCryptionDecryptResult(AuthCryptionDecryptResultType.EmptyCodeOrText) { Exception = new ArgumentException("Code or encrypted text is empty!") };
                }
            }
            catch (Exception ex)
            {
                return new AuthCryptionDecryptResult(AuthCryptionDecryptResultType.DecryptFailed) { Exception = ex };
            }
        }

        /// <summary>
        /// The decrypted text, or null when TryDecrypt does not succeed.
        /// </summary>
        public static string? Decrypt(string? code, string? encryptedText)
        {
            return TryDecrypt(code, encryptedText).DecryptedString;
        }
    }
}
