using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;

namespace PelveTix.Shared.Core.Code.Logging.Memory
{
    /// <summary>
    /// Keeps log entries in memory, per logger name, until they are read and cleared; used to log
    /// during startup before the real loggers exist. The entries are shared by every logger of
    /// the same name in the process.
    /// </summary>
    public class MemoryLogger : ILogger
    {
        private static readonly ConcurrentDictionary<string, ConcurrentQueue<MemoryLogDictionaryItem>> _logs = new ConcurrentDictionary<string, ConcurrentQueue<MemoryLogDictionaryItem>>();

        private readonly string _name;
        private readonly Func<string, LogLevel, bool> _filter;

        public MemoryLogger(string name, Func<string, LogLevel, bool> filter)
        {
            _name = name;
            _filter = filter;
        }

        public IDisposable? BeginScope<TState>(TState state) where TState : notnull
        {
            return null;
        }

        public bool IsEnabled(LogLevel logLevel)
        {
            return logLevel != LogLevel.None && (_filter == null || _filter(_name, logLevel));
        }

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
        {
            if (!IsEnabled(logLevel))
            {
                return;
            }

            var item = new MemoryLogDictionaryItem
            {
                LogLevel = logLevel,
                Item = new MemoryLoggerItem
                {
                    TimestampUtc = DateTime.UtcNow,
                    Message = formatter(state, exception),
                    Exception = exception
                }
            };
            _logs.GetOrAdd(_name, _ => new ConcurrentQueue<MemoryLogDictionaryItem>()).Enqueue(item);
        }

        /// <summary>
        /// The entries of the named logger at logLevel or above, oldest first, one line each
        /// ("[level] message", followed by the exception when there is one). Empty when there are
        /// none.
        /// </summary>
        public static string GetLogGteAsString(string name, LogLevel logLevel)
        {
            if (!_logs.TryGetValue(name, out var queue))
            {
                return string.Empty;
            }

            IEnumerable<string> lines = queue
                .Where(x => x.LogLevel >= logLevel)
                .Select(x => $"[{x.LogLevel}] {x.Item.Message}" + (x.Item.Exception != null ? Environment.NewLine + x.Item.Exception : string.Empty));
            return string.Join(Environment.NewLine, lines);
        }

        public static void ClearLog(string name)
        {
            _logs.TryRemove(name, out _);
        }
    }
}
