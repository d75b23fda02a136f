namespace PelveTix.Base.Core.Data.Entities;

public class AuthenticationTicket
{
    #region Properties

    public Guid Id { get; set; }
    public string? UserId { get; set; }
    /// <summary>
    /// Holds the TicketSerializer bytes written by CustomTicketStore; a NULL here reads as no
    /// session.
    /// </summary>
    public byte[]? Value { get; set; }

    /// <summary>
    /// Last time the session was used
    /// </summary>
    public DateTimeOffset? LastActivity { get; set; }

    /// <summary>
    /// Can be used if we want to add a Expires-Database-Cleanup Job
    /// </summary>
    public DateTimeOffset? Expires { get; set; }

    #endregion
}
