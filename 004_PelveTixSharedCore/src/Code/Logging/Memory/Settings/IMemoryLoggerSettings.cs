/*
 * Exposes a log-count cap, log levels looked up by switch name, an IChangeToken for change
 * notification, and Reload to obtain a fresh settings instance.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;

namespace PelveTix.Shared.Core.Code.Logging.Memory.Settings
{
    public interface IMemoryLoggerSettings
    {
        int MaxLogCount { get; }

        IChangeToken ChangeToken { get; }

        bool TryGetSwitch(string name, out LogLevel level);
        IMemoryLoggerSettings Reload();
    }
}
