/*
 * Runs one scheduled sync pass. It reads the allowed tenants and reduces them to their tenant ids.
 * That one list then goes to the sync service for tenants, applications, groups and users, and
 * optionally for base persons. A settings flag gates the work; when the flag is off, the run only
 * logs a warning. Any exception ends the pass early, is logged, and leaves the run counter
 * unchanged.
 */
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.Models;
using PelveTix.Base.Server.Code.Logging;
using PelveTix.Base.Server.Code.Syncing.Auth;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Jobs;

namespace PelveTix.Base.Server.Jobs
{
    public class AuthSyncJob : IJob
    {
        private readonly AppSettings _appSettings;
        private readonly IAuthSyncService _authSyncService;
        private readonly ILogger _logger;
        /// <summary>
        /// Static, so one count is shared by every instance in the process. It rises only when Run
        /// reaches its end without an exception.
        /// </summary>
        private static int _counter;

        private IAllowedTenantService _allowedTenantService;

        public AuthSyncJob(AppSettings appSettings, ILogger<AuthSyncJob> logger, IAuthSyncService authSyncService, IAllowedTenantService allowedTenantService)
        {
            _appSettings = appSettings;
            _authSyncService = authSyncService;
            _logger = logger;
            _allowedTenantService = allowedTenantService;
        }

        public void Run()
        {
            try
            {
                LoggingHelper.LogJobHeartBeat(nameof(AuthSyncJob), _counter, _appSettings.AuthSyncSettings.CronSchedulingExpression,
                    5);

                if (_appSettings.AuthSyncSettings.TaskEnabled)
                {
                    _logger.LogDebug("AuthSyncJob has started");
                    // The same id list feeds every sync call below. An empty tenant list still
                    // reaches each call as an empty list.
                    var allowedTenants = _allowedTenantService.GetAll(true);
                    var tenantIds = allowedTenants.Select(x => x.TenantId).ToList();
                    _authSyncService.SyncTenants(tenantIds);
                                        
                    _authSyncService.SyncApplications(tenantIds);
                    _authSyncService.SyncGroups(tenantIds);
                    _authSyncService.SyncUsers(tenantIds);

                    if (_appSettings.AuthSyncSettings.SyncToBasePersons)
                    {
                        _logger.LogDebug("SyncToBasePersons is enabled.");
                        _authSyncService.SyncToBasePersons(tenantIds);
                    }
                    _logger.LogDebug("AuthSyncJob has finished!");
                }
                else
                {
                    _logger.LogWarning("HangfireJobScheduler needs to be updated! AuthSyncJob was skipped since TaskEnabled is false, but the job should not have been run at all.");
                }

                // The increment sits after both branches, so runs skipped by the flag are counted
                // too.
                _counter++;
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, exception.Message);
            }
        }
    }
}
