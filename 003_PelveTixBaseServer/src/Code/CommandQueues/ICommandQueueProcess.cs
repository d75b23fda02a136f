/*
 * A command queue processor that declares its message type number and executes one message.
 */
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Server.Code.CommandQueues;

public interface ICommandQueueProcess
{
    int MessageType { get; }
    ServiceStatus Execute(CommandMessageModel commandMessage);
}
