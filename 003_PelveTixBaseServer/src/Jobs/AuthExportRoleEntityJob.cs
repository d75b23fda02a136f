/*
 * Runs as a scheduled job that gathers role entities from every registered export service and
 * sends them to the auth service, linked to the role id each service supplies. Services are
 * handled one at a time: fetch the entities, log the auth mode, and, unless the mode is
 * FenteViaBase, map the entities to add/update models and send them. A false response logs the
 * unsent entities as JSON. A static counter shared by all instances drives the heartbeat log. A
 * disabled task only logs a warning, and any exception is logged and swallowed.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Client.Code.ApiClients;
using PelveTix.Auth.Contract.Models;
using PelveTix.Base.Server.Code.Logging;
using PelveTix.Shared.Server.Code.Exporting;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Jobs;

namespace PelveTix.Base.Server.Jobs
{
    public class AuthExportRoleEntityJob : IJob
    {
        private readonly AppSettings _appSettings;
        /// <summary>
        /// Holds every registered export service. Each one supplies both the entities and the role
        /// id they are connected to.
        /// </summary>
        private readonly IEnumerable<IAuthExportRoleEntityService> _exportRoleEntityService;
        private readonly IClientAuthService _clientAuthService;
        private readonly ILogger _logger;

        //ONLY FOR DEMO THIS IS THE MEMORY HEARTBEAT
        private static int _counter = 0;

        public AuthExportRoleEntityJob(AppSettings appSettings, IEnumerable<IAuthExportRoleEntityService> exportRoleEntityService, IClientAuthService clientAuthService, ILogger<AuthExportRoleEntityJob> logger)
        {
            _appSettings = appSettings;
            _exportRoleEntityService = exportRoleEntityService;
            _clientAuthService = clientAuthService;
            _logger = logger;
        }

        public void Run()
        {
            try
            {
                LoggingHelper.LogJobHeartBeat(GetType().Name, _counter, _appSettings.AuthExportRoleEntitySettings.CronSchedulingExpression, 5);

                if (_appSettings.AuthExportRoleEntitySettings.TaskEnabled)
                {
                    _logger.LogDebug("AuthExportRoleEntityJob has started");

                    foreach (var calendarDatabaseService in _exportRoleEntityService)
                    {
                        // The loop variable keeps the name calendarDatabaseService even though it
                        // is an export role entity service.
                        var roleEntities = calendarDatabaseService.GetRoleEntitiesToExport();

                        _logger.LogDebug($"Auth Mode: {_appSettings.AuthSettings.Mode}");
                        _logger.LogDebug($"Auth ModeType: {_appSettings.AuthSettings.AuthModeType}");

                        // Entities are fetched even in FenteViaBase mode, but nothing is sent in
                        // that mode.
                        if (_appSettings.AuthSettings.AuthModeType != AuthModeType.FenteViaBase)
                        {
                            // Only EntityId, EntityName and EntityType are copied into each model.
                            // An empty source gives an empty list, which is still sent.
                            var roleEntityAddUpdateModels = roleEntities.Select(x => new AuthRoleEntityAddUpdateModel { EntityId = x.EntityId, EntityName = x.EntityName, EntityType = x.EntityType }).ToList();

                            // The role id comes from the same service that produced the entities,
                            // so each batch is linked to its own role.
                            var response = _clientAuthService.HandleRoleEntities(roleEntityAddUpdateModels, calendarDatabaseService.RoleIdToConnectTheEntitiesTo);

                            if (response == false)
                            {
                                // Logs the original entities, not the mapped models, so a failed
                                // batch can be inspected.
                                _logger.LogError("AuthExportRoleEntityJob Could not send the rows to Auth - " + JsonConvert.SerializeObject(roleEntities));
                            }
                        }
                    }

                    _logger.LogDebug("AuthExportRoleEntityJob has finished");
                }
                else
                {
                    _logger.LogWarning("HangfireJobScheduler needs to be updated! AuthExportRoleEntityJob was skipped since TaskEnabled is false, but the job should not have been run at all.");
                }

                //ONLY FOR DEMO THIS IS THE MEMORY HEARTBEAT
                _counter++;
            }
            catch (Exception e)
            {
                // An exception from one service stops the remaining services and skips the counter
                // increment.
                _logger.LogError(e, e.Message);
            }
        }
    }
}
