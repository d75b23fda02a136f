/*
 * Outcome of a decrypt call: success, failure, or empty input. No member is zero.
 */
namespace PelveTix.Shared.Core.Helpers.Cryption
{
    public enum AuthCryptionDecryptResultType
    {
        Success = 1,
        DecryptFailed = 2,
        EmptyCodeOrText = 3,
    }
}
