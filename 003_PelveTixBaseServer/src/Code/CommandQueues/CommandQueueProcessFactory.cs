using System.Reflection;
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Server.Code.CommandQueues;

/// <summary>
/// Hands a command message to the registered process of its message type.
/// </summary>
public class CommandQueueProcessFactory : ICommandQueueProcessFactory
{
    private readonly IEnumerable<ICommandQueueProcess> _commandQueueProcesses;

    public CommandQueueProcessFactory(IEnumerable<ICommandQueueProcess> commandQueueProcesses)
    {
        _commandQueueProcesses = commandQueueProcesses;
    }

    public string GetModuleName() => "Base";

    public string GetName() => MethodBase.GetCurrentMethod()!.DeclaringType!.Name;

    public double GetSortOrder() => 1;

    /// <summary>
    /// A message type without a registered process fails with an error status.
    /// </summary>
    public ServiceStatus ExecuteProcessor(CommandMessageModel commandMessage)
    {
        var commandQueueProcess = _commandQueueProcesses.FirstOrDefault(x => x.MessageType == commandMessage.MessageType);
        if (commandQueueProcess == null)
        {
            return new ServiceStatus(new[] { $"No command queue process for message type {commandMessage.MessageType}!" });
        }

        return commandQueueProcess.Execute(commandMessage);
    }
}
