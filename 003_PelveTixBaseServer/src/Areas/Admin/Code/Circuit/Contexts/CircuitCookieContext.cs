/*
 * Holds the cookie values of one circuit for lookup by exact, case-sensitive name. Set copies the
 * snapshot's values into a new dictionary and marks the context initialized even for a null
 * snapshot, which yields no values. TryGetValue answers false with an empty string for a missing
 * or empty name.
 */
namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;

    using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Snapshots;

internal sealed class CircuitCookieContext : ICircuitCookieContext
{
    private IReadOnlyDictionary<string, string> _values =
        new Dictionary<string, string>(StringComparer.Ordinal);

    public bool IsInitialized { get; private set; }

    public bool TryGetValue(string cookieName, out string value)
    {
        if (string.IsNullOrEmpty(cookieName))
        {
            value = string.Empty;
            return false;
        }

        if (_values.TryGetValue(cookieName, out var cookieValue))
        {
            value = cookieValue;
            return true;
        }

        value = string.Empty;
        return false;
    }

    internal void Set(CircuitCookieSnapshot? snapshot)
    {
        _values = new Dictionary<string, string>(
            snapshot?.Values ?? new Dictionary<string, string>(),
            StringComparer.Ordinal);
        IsInitialized = true;
    }
}
