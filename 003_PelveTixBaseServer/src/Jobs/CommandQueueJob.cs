/*
 * Scheduled job that works only while its settings flag is on. It processes command messages not
 * yet handled, then deletes old ones and logs how many were deleted. When the flag is off, it logs
 * a warning and does no work. Exceptions are caught and logged, so they never leave Run.
 */
using Microsoft.Extensions.Logging;
using PelveTix.Base.Server.Code.CommandQueues;
using PelveTix.Base.Server.Code.Logging;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Jobs;

namespace PelveTix.Base.Server.Jobs
{
    public class CommandQueueJob : IJob
    {
        private readonly AppSettings _appSettings;
        private readonly ICommandQueueService _commandQueueService;
        private readonly ILogger _logger;
        /// <summary>
        /// Static and shared by all instances. It counts runs that end without an exception,
        /// skipped ones included.
        /// </summary>
        private static int _counter;

        public CommandQueueJob(AppSettings appSettings, ILogger<CommandQueueJob> logger, ICommandQueueService commandQueueService)
        {
            _appSettings = appSettings;
            _commandQueueService = commandQueueService;
            _logger = logger;
        }

        public void Run()
        {
            try
            {
                LoggingHelper.LogJobHeartBeat(nameof(CommandQueueJob), _counter, _appSettings.CommandQueueSettings.CronSchedulingExpression, 5);

                if (_appSettings.CommandQueueSettings.TaskEnabled)
                {
                    _logger.LogDebug("CommandQueueJob has started");

                    _commandQueueService.ProcessUnhandledMessages();
                    // Cleanup follows processing in the same pass. Only a positive deleted count
                    // is logged, at information level.
                    var deletedMessagesCount = _commandQueueService.DeleteOldCommandMessages();

                    if (deletedMessagesCount > 0)
                    {
                        _logger.LogInformation($"CommandMessages deleted: {deletedMessagesCount}");
                    }

                    _logger.LogDebug("CommandQueueJob has finished!");
                }
                else
                {
                    _logger.LogWarning("HangfireJobScheduler needs to be updated! CommandQueueJob was skipped since TaskEnabled is false, but the job should not have been run at all.");
                }

                _counter++;
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, exception.Message);
            }
        }
    }
}
