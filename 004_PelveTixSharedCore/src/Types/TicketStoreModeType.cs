namespace PelveTix.Shared.Core.Types
{
    /// <summary>
    /// Where authentication tickets are stored; parsed by name from CookiesSettings.TicketStoreMode.
    /// </summary>
    public enum TicketStoreModeType
    {
        LocalCache = 0,
        DefaultConnection = 1,
        DataProtectionAndTicketConnection = 2,
    }
}
