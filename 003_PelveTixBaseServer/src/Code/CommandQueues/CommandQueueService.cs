using Microsoft.Extensions.Logging;
using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;

namespace PelveTix.Base.Server.Code.CommandQueues;

/// <summary>
/// Runs the unprocessed command messages, oldest first, through their processes. A handled message
/// is flagged processed; a failing one keeps its tries, first try time and last error, and is tried
/// again on the next run.
/// </summary>
public class CommandQueueService : ICommandQueueService
{
    /// <summary>
    /// Processed messages are kept this many days after they arrived.
    /// </summary>
    public const int KeepProcessedMessagesInDays = 30;

    private readonly IStorage _storage;
    private readonly ICommandQueueProcessFactory _commandQueueProcessFactory;
    private readonly IDateTimeProvider _dateTimeProvider;
    private readonly ILogger<CommandQueueService> _logger;

    public CommandQueueService(IStorage storage, ICommandQueueProcessFactory commandQueueProcessFactory, IDateTimeProvider dateTimeProvider, ILogger<CommandQueueService> logger)
    {
        _storage = storage;
        _commandQueueProcessFactory = commandQueueProcessFactory;
        _dateTimeProvider = dateTimeProvider;
        _logger = logger;
    }

    public CommandQueueProcessResult ProcessUnhandledMessages()
    {
        var result = new CommandQueueProcessResult();
        // Oldest first, so messages run in arrival order. A failing message does not hold back
        // later ones, because each message is tried in turn.
        var unprocessedMessages = _storage.CommandMessages.Where(x => !x.Processed).OrderBy(x => x.CreatedUtc).ToList();

        foreach (var commandMessage in unprocessedMessages)
        {
            var commandMessageModel = new CommandMessageModel
            {
                CommandMessageId = commandMessage.CommandMessageId,
                MessageType = (int)commandMessage.MessageType,
                Message = commandMessage.Message,
                BuildNumber = commandMessage.BuildNumber,
                CreatedUtc = commandMessage.CreatedUtc,
                TriesToProcess = commandMessage.TriesToProcess
            };
            var resultMessage = new ResultCommandQueueMessage { CommandMessage = commandMessageModel };

            try
            {
                // A thrown exception and an error status end the same way: the message stays
                // unprocessed for the next run.
                var serviceStatus = _commandQueueProcessFactory.ExecuteProcessor(commandMessageModel);
                resultMessage.IsHandled = serviceStatus.StatusOk;
                if (!serviceStatus.StatusOk)
                {
                    // An error status without an exception gets one built from its internal
                    // message, so the stored error text still holds the reason.
                    resultMessage.Exception = serviceStatus.Exception ?? new Exception(serviceStatus.InternalErrorMessage);
                }
            }
            catch (Exception ex)
            {
                resultMessage.Exception = ex;
            }

            if (resultMessage.IsHandled)
            {
                commandMessage.Processed = true;
            }
            else
            {
                // Tries are not capped here, so a message that keeps failing is tried again on
                // every run.
                commandMessage.TriesToProcess++;
                // Set only on the first failure, so it keeps the time of the earliest failed try.
                commandMessage.FirstTryToProcessUtc ??= _dateTimeProvider.Now();
                commandMessage.LastTryToProcessMessage = resultMessage.Exception?.Message;
                commandMessage.LastTryToProcessStackTrace = resultMessage.Exception?.StackTrace;
                _logger.LogWarning(resultMessage.Exception, $"Command message not handled! {resultMessage}");
            }

            // Saved after each message, so a failure later in the run keeps the outcomes already
            // reached.
            _storage.SaveChanges();
            result.Messages.Add(resultMessage);
        }

        return result;
    }

    /// <summary>
    /// Deletes the processed messages that arrived more than KeepProcessedMessagesInDays ago and
    /// returns how many went.
    /// </summary>
    public int DeleteOldCommandMessages()
    {
        var oldestKeptUtc = _dateTimeProvider.Now().AddDays(-KeepProcessedMessagesInDays);
        // E.g. with now at day 40, a processed message that arrived on day 9 is deleted, while one
        // from day 10 or later stays. Unprocessed messages are never deleted here, however old.
        var oldMessages = _storage.CommandMessages.Where(x => x.Processed && x.CreatedUtc < oldestKeptUtc).ToList();

        foreach (var oldMessage in oldMessages)
        {
            _storage.Delete(oldMessage);
        }

        // Nothing is saved when nothing was deleted.
        if (oldMessages.Count > 0)
        {
            _storage.SaveChanges();
        }

        return oldMessages.Count;
    }
}
