using System;

namespace PelveTix.Shared.Core.Code.Logging.Memory
{
    /// <summary>
    /// One entry written to a memory logger.
    /// </summary>
    public class MemoryLoggerItem
    {
        public DateTime TimestampUtc { get; set; }
        public string Message { get; set; }
        public Exception? Exception { get; set; }
    }
}
