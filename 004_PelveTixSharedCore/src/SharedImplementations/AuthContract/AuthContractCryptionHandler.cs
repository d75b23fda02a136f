using PelveTix.Auth.Contract.Cryption;

namespace PelveTix.Shared.Core.SharedImplementations.AuthContract
{
    /// <summary>
    /// The auth contract's cryption handler: AES keyed by the key given to AddUsingKey and a
    /// per-value code (AesOperation).
    /// </summary>
    public class AuthContractCryptionHandler : AesOperation
    {
    }
}
