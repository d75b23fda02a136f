using System;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Shared.Core.SharedImplementations.AuthContract
{
    public class AuthContractDateTimeProvider : IAuthContractDateTimeProvider
    {
        /// <summary>
        /// UTC, so values don't depend on the server's time zone.
        /// </summary>
        public DateTime UtcNow => DateTime.UtcNow;
    }
}
