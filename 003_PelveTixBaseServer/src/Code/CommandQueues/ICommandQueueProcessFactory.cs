/*
 * Executes a command message through a processor; also implements IConfigSortable.
 */
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Server.Code.CommandQueues;

public interface ICommandQueueProcessFactory : IConfigSortable
{
    ServiceStatus ExecuteProcessor(CommandMessageModel commandMessage);
}
