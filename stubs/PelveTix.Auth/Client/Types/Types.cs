// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Client.Types
{
    /// <summary>
    /// The kind of a command message, stored as its number.
    /// </summary>
    public enum MobileCommandMessageType
    {
        ReportSystemInfo = 1,
        Activity = 2,
        FileData = 3,
    }

    /// <summary>
    /// The environment an installation runs in, as a flag reported to the report server.
    /// </summary>
    [System.Flags]
    public enum EnvironmentModeType
    {
        Development = 1,
        Test = 2,
        Staging = 4,
        Production = 8,
    }

    /// <summary>
    /// The kind of application that reports or logs.
    /// </summary>
    public enum SystemApplicationType
    {
        AdminPortal = 0,
        Api = 1,
    }
}
