namespace PelveTix.Base.Server.Code.CommandQueues;

/// <summary>
/// The outcome of one run over the unhandled command messages: one entry per message tried.
/// </summary>
public class CommandQueueProcessResult
{
    public List<ResultCommandQueueMessage> Messages { get; set; } = new();

    public int NumberOfHandled => Messages.Count(x => x.IsHandled);

    public int NumberOfFailed => Messages.Count(x => !x.IsHandled);
}
