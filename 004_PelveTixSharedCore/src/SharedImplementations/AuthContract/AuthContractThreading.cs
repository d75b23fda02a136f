using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Shared.Core.SharedImplementations.AuthContract
{
    /// <summary>
    /// The auth contract's threading services; the contract asks for none.
    /// </summary>
    public class AuthContractThreading : IAuthContractThreading
    {
    }
}
