/*
 * Runs as a scheduled job that asks every registered anonymizing service, one after another, to
 * anonymize items deleted more than the configured number of days ago. Each asynchronous call is
 * blocked on until it finishes. A heartbeat is logged on each run using a static counter that all
 * instances of the class share. When the task is disabled, only a warning is logged. Any exception
 * is logged and swallowed, so the caller sees the run end normally.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading;
using PelveTix.Base.Server.Code.Logging;
using PelveTix.Shared.Core.Code;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Jobs;

namespace PelveTix.Base.Server.Jobs
{
    public class AnonymizingJob : IJob
    {
        private readonly AppSettings _appSettings;
        private readonly IEnumerable<IAnonymizingService> _anonymizingServices;
        private readonly ILogger _logger;

        //ONLY FOR DEMO THIS IS THE MEMORY HEARTBEAT
        private static int _counter = 0;

        public AnonymizingJob(AppSettings appSettings, IEnumerable<IAnonymizingService> anonymizingServices, ILogger<AnonymizingJob> logger)
        {
            _appSettings = appSettings;
            _anonymizingServices = anonymizingServices;
            _logger = logger;
        }

        public void Run()
        {
            try
            {
                // The counter is read here before it is incremented, so the first run reports 0.
                LoggingHelper.LogJobHeartBeat(GetType().Name, _counter, _appSettings.AnonymizeSettings.CronSchedulingExpression, 5);

                if (_appSettings.AnonymizeSettings.TaskEnabled)
                {
                    _logger.LogDebug("AnonymizingJob has started");

                    foreach (var anonymizingService in _anonymizingServices)
                    {
                        // Blocks on each service in turn. A failure in one service jumps to the
                        // catch, which skips the remaining services and the counter increment.
                        anonymizingService.AnonymizeItemsAsync(_appSettings.AnonymizeSettings.AnonymizeDataWhenDeletedMoreThanTheseDays, CancellationToken.None).ConfigureAwait(false).GetAwaiter().GetResult();
                    }
                    
                    _logger.LogDebug("AnonymizingJob has finished");
                }
                else
                {
                    _logger.LogWarning("HangfireJobScheduler needs to be updated! AnonymizingJob was skipped since TaskEnabled is false, but the job should not have been run at all.");
                }

                //ONLY FOR DEMO THIS IS THE MEMORY HEARTBEAT
                _counter++;
            }
            catch (Exception e)
            {
                // The exception is swallowed after logging, so the scheduler never sees the run
                // fail.
                _logger.LogError(e, e.Message);
            }
        }
    }
}
