/*
 * Accepts command messages over PUT and stores them for later processing. The caller's UserApiKey
 * is checked first. The message type must then match the MessageType of at least one registered
 * ICommandQueueProcess before the message is handed to ICommandMessageService for storage. Every
 * path returns the received contract with HTTP 200, filling in ResponseStatus where the outcome is
 * known and CommandMessageId on success, so callers must read ResponseStatus rather than the HTTP
 * status.
 */
using Microsoft.AspNetCore.Mvc;
using PelveTix.Auth.Client.Models;
using PelveTix.Base.Server.Code.ApiClients.CommandMessages;
using PelveTix.Base.Server.Code.CommandQueues;

namespace PelveTix.Base.Server.Controllers
{
    [Route("api")]
    [ApiExplorerSettings(GroupName = "base")]
    [ApiController]
    public class CommandMessageApiController : ControllerBase
    {
        private ICommandMessageAuthenticationService _commandMessageAuthenticationService;
        private ICommandMessageService _commandMessageService;
        private IEnumerable<ICommandQueueProcess> _commandQueueProcesses;

        public CommandMessageApiController(
            ICommandMessageAuthenticationService commandMessageAuthenticationService,
            ICommandMessageService commandMessageService,
            IEnumerable<ICommandQueueProcess> commandQueueProcesses)
        {
            _commandMessageAuthenticationService = commandMessageAuthenticationService;
            _commandMessageService = commandMessageService;
            _commandQueueProcesses = commandQueueProcesses;
        }

        // PUT: api/CommandMessages
        [HttpPut]
        [Route("CommandMessages")]
        public ActionResult<CommandMessageWebContract> CommandMessages([FromBody] CommandMessageWebContract commandMessageWebContract)
        {
            bool keyIsValid = _commandMessageAuthenticationService.ValidateApiKey(commandMessageWebContract.UserApiKey);
            if (!keyIsValid)
            {
                // Rejection is reported inside the body with HTTP 200, not as a 401 response.
                commandMessageWebContract.ResponseStatus = ResponseStatusType.Unauthorized;
                return commandMessageWebContract;
            }

            // Converts the enum to int so it can be compared with each process's integer
            // MessageType.
            int commandMessageType = (int)commandMessageWebContract.MessageType;

            if (_commandQueueProcesses != null && _commandQueueProcesses.Any(x => x.MessageType == commandMessageType))
            {
                CommandMessageService.CommandMessageParams commandMessageParams = new CommandMessageService.CommandMessageParams()
                {
                    MessageType = commandMessageType,
                    Message = commandMessageWebContract.Message,
                    BuildNumber = commandMessageWebContract.BuildNumber,
                    CreatedUtc = commandMessageWebContract.CreatedUtc
                };
                long commandMessageId = _commandMessageService.AddCommandMessage(commandMessageParams);
                // A positive id marks a stored message; it is copied back so the caller can refer
                // to that message.
                if (commandMessageId > 0)
                {
                    commandMessageWebContract.CommandMessageId = commandMessageId;
                    commandMessageWebContract.ResponseStatus = ResponseStatusType.NoError;
                    return commandMessageWebContract;
                }
            }
            else
            {
                commandMessageWebContract.ResponseStatus = ResponseStatusType.ErrorOccurred;
                return commandMessageWebContract;
            }

            // Reached only when storage returned an id of zero or less; ResponseStatus and
            // CommandMessageId stay as the caller sent them.
            return commandMessageWebContract;
        }
    }
}
