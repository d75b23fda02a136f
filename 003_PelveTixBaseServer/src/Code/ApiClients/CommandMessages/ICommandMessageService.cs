/*
 * Adds one command message built from the nested params type and returns a long.
 */
namespace PelveTix.Base.Server.Code.ApiClients.CommandMessages;

public interface ICommandMessageService
{
    public long AddCommandMessage(CommandMessageService.CommandMessageParams commandMessageParams);
}
