/*
 * Scheduled job that sends the queued emails through the email send queue service, passing the
 * configured retry count for queued emails. The mail settings flag gates the work, and a disabled
 * run only logs a warning. Any exception is caught and logged instead of leaving Run.
 */
using Microsoft.Extensions.Logging;
using PelveTix.Base.Server.AppServices;
using PelveTix.Base.Server.Code.Logging;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Jobs;

namespace PelveTix.Base.Server.Jobs
{
    public class EmailQueueJob : IJob
    {
        private readonly AppSettings _appSettings;
        private readonly EmailSendQueueAppService _emailQueueAppService;
        private readonly ILogger _logger;
        /// <summary>
        /// Static and shared across instances. It rises only when Run finishes without an
        /// exception.
        /// </summary>
        private static int _counter;

        public EmailQueueJob(AppSettings appSettings, EmailSendQueueAppService emailQueueAppService, ILogger<EmailQueueJob> logger)
        {
            _appSettings = appSettings;
            _emailQueueAppService = emailQueueAppService;
            _logger = logger;
        }

        public void Run()
        {
            try
            {
                // The heartbeat uses the runtime type name, so a subclass would report under its
                // own name.
                LoggingHelper.LogJobHeartBeat(GetType().Name, _counter, _appSettings.MailSettings.CronSchedulingExpression, 5);

                if (_appSettings.MailSettings.TaskEnabled)
                {
                    _logger.LogDebug("EmailQueueJob has started");
                    _emailQueueAppService.SendEmailsInQueue(_appSettings.MailSettings
                        .EmailSendQueuedEmailRetryCount);
                    _logger.LogDebug("EmailQueueJob has finished!");
                }
                else
                {
                    _logger.LogWarning("HangfireJobScheduler needs to be updated! EmailQueueJob was skipped since TaskEnabled is false, but the job should not have been run at all.");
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
