using System;
using Microsoft.Extensions.Logging;

namespace PelveTix.Shared.Core.Code.Logging.Memory
{
    /// <summary>
    /// Creates memory loggers; filter decides per logger name and level what is kept.
    /// </summary>
    public class MemoryLoggerProvider : ILoggerProvider
    {
        private readonly Func<string, LogLevel, bool> _filter;

        public MemoryLoggerProvider(Func<string, LogLevel, bool> filter)
        {
            _filter = filter;
        }

        public ILogger CreateLogger(string categoryName)
        {
            return new MemoryLogger(categoryName, _filter);
        }

        public void Dispose()
        {
        }
    }
}
