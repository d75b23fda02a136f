/*
 * Processes unhandled command messages and deletes old ones, the delete returning an int.
 */
namespace PelveTix.Base.Server.Code.CommandQueues;

public interface ICommandQueueService
{
    CommandQueueProcessResult ProcessUnhandledMessages();

    int DeleteOldCommandMessages();
}
