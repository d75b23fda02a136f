namespace PelveTix.Base.Server.Code.CommandQueues;

/// <summary>
/// A stored command message as the command queue processes see it.
/// </summary>
public class CommandMessageModel
{
    public long CommandMessageId { get; set; }
    public int MessageType { get; set; }
    public string Message { get; set; }
    public string BuildNumber { get; set; }
    public DateTime CreatedUtc { get; set; }
    public int TriesToProcess { get; set; }
}
