/*
 * Scheduled job that works only while the report system info settings flag is on. It sends system
 * information through the client report service and logs the outcome: an information entry on
 * success, or a warning listing every returned error on failure. A disabled flag only logs a
 * warning, and exceptions are caught and logged.
 */
using Microsoft.Extensions.Logging;
using PelveTix.Base.Server.Code.ApiClients.ReportSystemInfo;
using PelveTix.Base.Server.Code.Logging;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Jobs;

namespace PelveTix.Base.Server.Jobs
{
    public class ReportSystemInfoJob: IJob
    {
        private readonly AppSettings _appSettings;
        private readonly IClientReportSendInfoService _clientReportSendInfoService;
        private readonly ILogger _logger;
        /// <summary>
        /// Static and shared by all instances. It rises after each run that ends without an
        /// exception.
        /// </summary>
        private static int _counter;

        public ReportSystemInfoJob(AppSettings appSettings, IClientReportSendInfoService clientReportSendInfoService, ILogger<ReportSystemInfoJob> logger)
        {
            _appSettings = appSettings;

            _clientReportSendInfoService = clientReportSendInfoService;
            _logger = logger;
        }

        public void Run()
        {
            try
            {
                LoggingHelper.LogJobHeartBeat(GetType().Name, _counter, _appSettings.ReportSystemInfoSettings.CronSchedulingExpression, 5);

                if (_appSettings.ReportSystemInfoSettings.TaskEnabled)
                {
                    _logger.LogDebug("ReportSystemInfoSettingsJob has started");

                    var result = _clientReportSendInfoService.SendInfo();
                    // A result with IsSuccess false is handled here without an exception, so that
                    // run still raises the counter.
                    if (result.IsSuccess)
                    {
                        _logger.LogInformation("Succeeded to send command message with report system info!");
                    }
                    else
                    {
                        // Builds one warning with one line per error. For errors "a" and "b", it
                        // reads the header, then "a" and "b" each on its own line. With no errors,
                        // it is the header alone.
                        var errorMessage = "Failed to send command message with report system info!";
                        foreach (var error in result.Errors)
                        {
                            errorMessage += Environment.NewLine + error;
                        }
                        _logger.LogWarning(errorMessage);
                    }

                    _logger.LogDebug("ReportSystemInfoSettingsJob has finished");
                }
                else
                {
                    _logger.LogWarning("HangfireJobScheduler needs to be updated! ReportSystemInfoSettingsJob was skipped since TaskEnabled is false, but the job should not have been run at all.");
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
