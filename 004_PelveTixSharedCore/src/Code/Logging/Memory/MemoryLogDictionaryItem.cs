/*
 * Pairs a log level with a memory logger entry, both held as settable properties.
 */
using System;
using System.Collections.Concurrent;
using Microsoft.Extensions.Logging;

namespace PelveTix.Shared.Core.Code.Logging.Memory
{
    public class MemoryLogDictionaryItem
    {
        public LogLevel LogLevel { get; set; }
        public MemoryLoggerItem Item { get; set; }
    }
}
