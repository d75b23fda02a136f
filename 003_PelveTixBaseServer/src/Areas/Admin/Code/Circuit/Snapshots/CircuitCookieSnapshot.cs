/*
 * Builds and holds the read-only cookie values that the Admin circuit carries from the prerender
 * request into the interactive circuit. CircuitCookieSnapshotReader gathers the names declared by
 * all registered ICircuitCookieDefinition instances, looks each one up in the raw Cookie request
 * headers and wraps what it finds in a CircuitCookieSnapshot. The snapshot copies its input into
 * its own ordinal dictionary, so names are case-sensitive and later changes to the source
 * dictionary do not reach it.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;

namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Snapshots
{
    /// <summary>
    /// Immutable cookie values captured during Blazor Server prerender before the interactive
    /// circuit hub exists. Values are copied for the lifetime of the Blazor component host.
    /// </summary>
    public sealed class CircuitCookieSnapshot
    {
        private readonly IReadOnlyDictionary<string, string> _values;

        internal CircuitCookieSnapshot(IReadOnlyDictionary<string, string>? values)
        {
            // A null input yields an empty snapshot.
            _values = new Dictionary<string, string>(values ?? new Dictionary<string, string>(), StringComparer.Ordinal);
        }

        /// <summary>
        /// Gets the cookie value for <paramref name="cookieName"/> when it was present during prerender.
        /// </summary>
        /// <param name="cookieName">The cookie name to read.</param>
        /// <param name="value">The captured cookie value, or an empty string.</param>
        /// <returns><see langword="true"/> when the cookie was captured; otherwise, <see langword="false"/>.</returns>
        public bool TryGetValue(string cookieName, out string value)
        {
            // A null or empty name gives false with an empty value, the same as an uncaptured
            // cookie; a captured cookie with an empty value gives true with an empty value.
            if (string.IsNullOrEmpty(cookieName))
            {
                value = string.Empty;
                return false;
            }

            if (_values.TryGetValue(cookieName, out string? capturedValue))
            {
                value = capturedValue;
                return true;
            }

            value = string.Empty;
            return false;
        }

        /// <summary>
        /// Returns the internal dictionary itself, not a copy; AdminCircuitStateHost copies it
        /// before persisting.
        /// </summary>
        internal IReadOnlyDictionary<string, string> Values => _values;
    }

    internal sealed class CircuitCookieSnapshotReader
    {
        private readonly IEnumerable<ICircuitCookieDefinition> _definitions;

        public CircuitCookieSnapshotReader(IEnumerable<ICircuitCookieDefinition> definitions)
        {
            _definitions = definitions;
        }

        public CircuitCookieSnapshot CaptureFromRequest(HttpContext? httpContext)
        {
            Dictionary<string, string> values = new(StringComparer.Ordinal);
            // Without a request or definitions the snapshot is empty rather than null.
            if (httpContext is null || _definitions is null)
            {
                return new CircuitCookieSnapshot(values);
            }

            // Names are merged into an ordinal set so a name declared by several definitions is
            // read once; null definitions, null name lists and blank names are skipped.
            HashSet<string> cookieNames = new(StringComparer.Ordinal);
            foreach (ICircuitCookieDefinition definition in _definitions)
            {
                if (definition?.CookieNames is null)
                {
                    continue;
                }

                foreach (string cookieName in definition.CookieNames)
                {
                    if (!string.IsNullOrWhiteSpace(cookieName))
                    {
                        cookieNames.Add(cookieName);
                    }
                }
            }

            foreach (string cookieName in cookieNames)
            {
                if (TryGetCookieValue(httpContext, cookieName, out string value))
                {
                    values[cookieName] = value;
                }
            }

            return new CircuitCookieSnapshot(values);
        }

        /// <summary>
        /// Parses the raw Cookie headers: each is split on ';', a part needs '=' after at least one
        /// character, and name and value are trimmed; the first match wins and the value is not
        /// decoded. For header "a=1; ptx=x=y" and name "ptx", the part " ptx=x=y" splits at its
        /// first '=', giving "x=y".
        /// </summary>
        private static bool TryGetCookieValue(HttpContext httpContext, string cookieName, out string value)
        {
            foreach (string cookieHeader in httpContext.Request.Headers.Cookie)
            {
                foreach (string cookiePart in cookieHeader.Split(';'))
                {
                    int separatorIndex = cookiePart.IndexOf('=');
                    if (separatorIndex <= 0)
                    {
                        continue;
                    }

                    string name = cookiePart[..separatorIndex].Trim();
                    if (!string.Equals(name, cookieName, StringComparison.Ordinal))
                    {
                        continue;
                    }

                    value = cookiePart[(separatorIndex + 1)..].Trim();
                    return true;
                }
            }

            value = string.Empty;
            return false;
        }
    }
}
