/*
 * Runs a demo/test data job for one tenant. It loads the tenant, builds a helper from app settings
 * and environment mode, and asks that helper whether the job may run. If it may, it chooses the
 * setups and calls restore or inject on each one in turn. Dependencies are taken once in the
 * constructor, so Run can be called for any number of tenants. Any exception is logged, not
 * rethrown.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Shared.Core.Data.Demo;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Models.AllowedTenant;
using PelveTix.Shared.Core.Models.CustomExecutor;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.Helpers;
using static Microsoft.Extensions.Logging.LoggerExtensions;

namespace PelveTix.Base.Server.Jobs.DemoTestData
{

	public class DemoTestDataBaseJob
	{
		private readonly string _jobName;
		private readonly DemoTestStatusType _demoTestType;
		private ILogger _logger;
		private readonly Base.Core.Data.DataImporters.Demo.IDemoTestDataSetupCollection _demoTestDataSetupCollection;
		private readonly Shared.Server.Configuration.AppSettings _appSettings;
		private readonly Shared.Core.Configuration.EnvironmentMode _environmentMode;
		private readonly IServiceProvider _serviceProvider;
		private readonly ICustomStartupExecutorService _customStartupExecutorService;
		private readonly DemoTestJobType _demoTestJobType;
		private readonly IAllowedTenantService _allowedTenantService;

		/// <summary>
		/// The job type decides which status check Run performs and which action it calls on each
		/// setup; both are fixed for the lifetime of the instance.
		/// </summary>
		public DemoTestDataBaseJob( string jobName, DemoTestStatusType demoTestType, DemoTestGeneralJobParams demoTestBaseDataParams, DemoTestJobType demoTestJobType )
		{
			_jobName = jobName;
			_demoTestType = demoTestType;
			_demoTestJobType = demoTestJobType;
			_logger = demoTestBaseDataParams.Logger;
			_demoTestDataSetupCollection = demoTestBaseDataParams.DemoTestDataSetupCollection;
			_appSettings = demoTestBaseDataParams.AppSettings;
			_environmentMode = demoTestBaseDataParams.EnvironmentHandler.EnvironmentMode;
			_serviceProvider = demoTestBaseDataParams.ServiceProvider;
			_customStartupExecutorService = demoTestBaseDataParams.ServiceProvider.GetService<ICustomStartupExecutorService>();
			_allowedTenantService = _serviceProvider.GetService<IAllowedTenantService>();
		}

		public void Run( string tenantId )
		{
			try
			{

				var allowedTenantModel = _allowedTenantService.GetById( tenantId );
				var demoTestJobHelper = DemoTestJobHelperFactory.Create( _appSettings, _environmentMode, allowedTenantModel );
				// Only Restore and SetupAndInject are handled. Any other job type throws here,
				// and the catch below logs it, so no setup runs.
				var jobStatus = _demoTestJobType == DemoTestJobType.Restore ? demoTestJobHelper.GetRestoreJobRunStatus( _demoTestType ) : _demoTestJobType == DemoTestJobType.SetupAndInject ? demoTestJobHelper.GetInjectDataStatus( _demoTestType ) : throw new Exception( $"DemoTestJobType: {_demoTestJobType} not implemented!" );
				// RunJob gates the whole job: when it is false, no setup is touched.
				if ( jobStatus.RunJob )
				{
					_logger.LogDebug( _jobName + " has started for tenantId: " + tenantId );


					List<IDemoTestDataSetup> orderedSetups = new();
					var executorConnection = _customStartupExecutorService.GetConnectionByEntityIdAndType( tenantId, ConfigSortableType.BackgroundJob );
					// The tenant's configured list is used only when the connection, its executor
					// and its item list are all non-null; otherwise the collection's default order
					// applies.
					if ( executorConnection != null && executorConnection.Executor != null  && executorConnection.Executor.Items != null )
					{
						// Names keep the order of the executor items; GetAvailableSetupsFromNames
						// decides which names map to setups and in what order they come back.
						var startupClassNames = executorConnection.Executor.Items.Select( x => x.StartupClassName ).ToList();
						orderedSetups = _demoTestDataSetupCollection.GetAvailableSetupsFromNames( _demoTestType, startupClassNames ).ToList();
					}else
                    {
						orderedSetups = _demoTestDataSetupCollection.GetOrderedSetups( _demoTestType ).ToList();
					}

					// Setups run one after another; an exception in one skips the rest and the
					// finish log, because the catch sits outside the loop.
					foreach ( var demoTestDataSetup in orderedSetups )
					{
						if ( _demoTestJobType == DemoTestJobType.Restore )
							demoTestDataSetup.RestoreData( _serviceProvider, tenantId );
						else if ( _demoTestJobType == DemoTestJobType.SetupAndInject )
							demoTestDataSetup.InjectData( _serviceProvider, tenantId );
					};
					string info = _demoTestDataSetupCollection.GetSetupInfos( orderedSetups );
					_logger.LogDebug( $"{_jobName} has finished for tenantId: {tenantId}! Num of setups: {orderedSetups.Count}, Setups:{Environment.NewLine}{info}" );
				}
				else
				{
					_logger.LogWarning( _jobName + " status failed for tenantId: " + tenantId + ". Errors: " + jobStatus.MergedErrorList );
				}

			}
			catch ( Exception ex )
			{
				// The exception goes no further than this, so the caller is not told that the job
				// failed; this log entry is the only record.
				_logger.LogError( ex, $"{_jobName} unhandled exception occured for tenantId: {tenantId}. Message: {ex.Message}" );
			}
		}
	}
}
