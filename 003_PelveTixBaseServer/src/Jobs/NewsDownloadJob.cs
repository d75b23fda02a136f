/*
 * Scheduled job that downloads all active news streams while the news settings flag is on. A
 * download that reports a failed status is logged as a warning with its internal error message,
 * not thrown. Exceptions are caught and logged. The static lock makes concurrent runs in one
 * process take turns.
 */
using Microsoft.Extensions.Logging;
using PelveTix.Base.Server.Code.Logging;
using PelveTix.Base.Server.Code.News;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Jobs;

namespace PelveTix.Base.Server.Jobs
{
    public class NewsDownloadJob: IJob
    {
        private readonly AppSettings _appSettings;
        private readonly INewsAppService _newsAppService;
        private readonly ILogger _logger;
        private static int _counter;
        /// <summary>
        /// Static, so every instance locks the same object. Two overlapping runs in this process
        /// never download at the same time; the second run waits rather than skipping.
        /// </summary>
        private static object LockObject = new object();

        public NewsDownloadJob(AppSettings appSettings, INewsAppService newsAppService, ILogger<NewsDownloadJob> logger)
        {
            _appSettings = appSettings;
            _newsAppService = newsAppService;
            _logger = logger;
        }

        public void Run()
        {
            try
            {
                LoggingHelper.LogJobHeartBeat(GetType().Name, _counter, _appSettings.NewsSettings.CronSchedulingExpression, 5);

                if (_appSettings.NewsSettings.TaskEnabled)
                {
                    _logger.LogDebug("NewsDownloadJob has started");
                    lock (LockObject)
                    {
                        var downloadNewsStatus = _newsAppService.DownloadAllActiveNewsStreams();
                        // A failed status does not throw, so the counter still rises for that run.
                        if (!downloadNewsStatus.StatusOk)
                        {
                            _logger.LogWarning("Failed to download news! Error: " + downloadNewsStatus.InternalErrorMessage);
                        }
                    }
                }
                else
                {
                    _logger.LogWarning("HangfireJobScheduler needs to be updated! NewsDownloadJob was skipped since TaskEnabled is false, but the job should not have been run at all.");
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
