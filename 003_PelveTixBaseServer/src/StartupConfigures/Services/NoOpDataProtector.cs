/*
 * Protects and unprotects by returning the input bytes unchanged.
 */
using Microsoft.AspNetCore.DataProtection;

namespace PelveTix.Base.Server.StartupConfigures.Services;

public class NoOpDataProtector : IDataProtector, IDataProtectionProvider
{
    /// <summary>
    /// Returning itself means every nested purpose chain gives the same pass-through instance.
    /// </summary>
    public IDataProtector CreateProtector(string purpose)
    {
        return this;
    }

    public byte[] Protect(byte[] plaintext)
    {
        return plaintext;
    }

    public byte[] Unprotect(byte[] protectedData)
    {
        return protectedData;
    }
}
