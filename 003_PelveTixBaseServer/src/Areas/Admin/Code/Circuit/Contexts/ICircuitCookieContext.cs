/*
 * Read-only lookup of circuit cookie values, with a flag for whether they were loaded.
 */
namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;

public interface ICircuitCookieContext
{
    bool IsInitialized { get; }

    bool TryGetValue(string cookieName, out string value);
}
