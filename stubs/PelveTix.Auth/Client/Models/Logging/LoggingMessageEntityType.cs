// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Client.Models.Logging
{
    /// <summary>
    /// The kind of entity a log message is about.
    /// </summary>
    public enum LoggingMessageEntityType
    {
        Vendor = 1,
        Customer = 2,
    }
}
