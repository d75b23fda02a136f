using Microsoft.Extensions.Logging;
using PelveTix.Base.Server.Code.Logging;
using PelveTix.Base.Server.Helpers.AdvancedFilters;
using PelveTix.Base.Server.Helpers.Search;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Jobs;

namespace PelveTix.Base.Server.Jobs
{
    /// <summary>
    /// Recurring job that brings the advanced filter and search indexes in step: the advanced
    /// filter index is checked against the database, then both update queues are replayed into
    /// their indexes.
    /// </summary>
    public class LuceneIndexRebuildJob : IJob
    {
        private readonly AppSettings _appSettings;
        private readonly AdvancedFilterIndexUpdater _advancedFilterIndexUpdater;
        private readonly SearchIndexUpdater _searchIndexUpdater;
        private readonly ILogger _logger;
        /// <summary>
        /// Static, so the heartbeat count carries across job instances for the life of the process.
        /// It grows only on runs that do not throw.
        /// </summary>
        private static int _counter;

        public LuceneIndexRebuildJob(AppSettings appSettings, ILogger<LuceneIndexRebuildJob> logger, AdvancedFilterIndexUpdater advancedFilterIndexUpdater, SearchIndexUpdater searchIndexUpdater)
        {
            _appSettings = appSettings;
            _advancedFilterIndexUpdater = advancedFilterIndexUpdater;
            _searchIndexUpdater = searchIndexUpdater;
            _logger = logger;
        }

        public void Run()
        {
            try
            {
                LoggingHelper.LogJobHeartBeat(nameof(LuceneIndexRebuildJob), _counter, _appSettings.LuceneIndexRebuildSettings.CronSchedulingExpression, 5);

                if (_appSettings.LuceneIndexRebuildSettings.TaskEnabled)
                {
                    // The two advanced filter steps run before the search replay. An exception in
                    // any step stops the steps after it and skips the counter increment.
                    _advancedFilterIndexUpdater.CheckAndReport();
                    _advancedFilterIndexUpdater.UpdateIndex();
                    _searchIndexUpdater.UpdateIndex();
                }
                else
                {
                    // A skipped run still raises the heartbeat counter.
                    _logger.LogWarning("HangfireJobScheduler needs to be updated! LuceneIndexRebuildJob was skipped since TaskEnabled is false, but the job should not have been run at all.");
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
