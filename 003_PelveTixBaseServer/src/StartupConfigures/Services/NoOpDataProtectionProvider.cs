/*
 * Hands out one pass-through protector whatever purpose is asked for.
 */
using Microsoft.AspNetCore.DataProtection;

namespace PelveTix.Base.Server.StartupConfigures.Services;

public class NoOpDataProtectionProvider : IDataProtectionProvider
{
    private readonly NoOpDataProtector _protector = new NoOpDataProtector();

    public IDataProtector CreateProtector(string purpose)
    {
        return _protector;
    }
}
