/*
 * Holds a decryption outcome: a result type set at construction, plus optional decrypted text and
 * exception.
 */
namespace PelveTix.Shared.Core.Helpers.Cryption
{
    public class AuthCryptionDecryptResult
    {
        public AuthCryptionDecryptResult(AuthCryptionDecryptResultType result)
        {
            Result = result;
        }

        public AuthCryptionDecryptResultType Result { get; set; }
        public string? DecryptedString { get; set; }
        public Exception? Exception { get; set; }
    }
}
