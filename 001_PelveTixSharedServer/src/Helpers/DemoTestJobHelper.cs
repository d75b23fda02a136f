/*
 * Decides whether a demo or test data job may run for one allowed tenant and, for the restore job,
 * which cron expression it uses. The factory builds a helper from app settings, the environment
 * mode and the tenant info. Each status method collects every failed check into a JobRunStatus
 * rather than stopping at the first one, so the caller sees all the reasons together. RunJob is
 * true only when no error was added, and MergedErrorList joins the messages with commas.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Models.AllowedTenant;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Dependencies;
using PelveTix.Shared.Server.Models;
using PelveTix.Shared.Server.Services;

namespace PelveTix.Shared.Server.Helpers
{
    /// <summary>
    /// Holds its three inputs for its whole life; the methods read these fields but never reassign
    /// them.
    /// </summary>
    public class DemoTestJobHelper
    {
        #region Instance Members

        private AppSettings _appSettings;
        /// <summary>
        /// May be null; ValidateAllowedTenantInfo turns a null value into an error, and
        /// GetInjectDataStatus reads it through a null-conditional.
        /// </summary>
        private AllowedTenantInfoModel _allowedTenantInfo;
        private EnvironmentMode _environmentMode;

        #endregion

        #region "Constructors"

        public DemoTestJobHelper(
            AppSettings appSettings,
            EnvironmentMode environmentMode,
            AllowedTenantInfoModel allowedTenantInfo)
        {
            _appSettings = appSettings;
            _allowedTenantInfo = allowedTenantInfo;
            _environmentMode = environmentMode;
        }

        #endregion

        #region "Main Methods"

        /// <summary>
        /// Builds a new list on each call. Only these two statuses count as job types, so any other
        /// DemoTestStatusType fails ValidateDemoTestStatusType.
        /// </summary>
        public List<DemoTestStatusType> ValidDemoTestStatusTypes()
        {
            return new List<DemoTestStatusType>()
            {
                DemoTestStatusType.DemoEnvironmentJob,
                DemoTestStatusType.TestEnvironmentJob
            };
        }

        /// <summary>
        /// Runs every check before deciding: the status type, the settings flags, production mode
        /// and the tenant info. If any check fails, the status is returned with no cron expression
        /// set.
        /// </summary>
        public JobRunStatus GetRestoreJobRunStatus(DemoTestStatusType requiredDemoTestStatusType)
        {
            var jobRunStatus = new JobRunStatus();

            var errorDemoTestStatusType = ValidateDemoTestStatusType(requiredDemoTestStatusType);

            if (!String.IsNullOrEmpty(errorDemoTestStatusType))
            {
                jobRunStatus.Errors.Add(errorDemoTestStatusType);
            }

            // Either flag being true passes this check; the error is added only when both
            // TaskEnabled and InjectAtStartup are false.
            if (!_appSettings.DemoDataInjectionSettings.TaskEnabled)
            {
                if (!_appSettings.DemoDataInjectionSettings.InjectAtStartup)
                {
                    jobRunStatus.Errors.Add("TaskEnabled or InjectAtStartup must be set to true in appsettings!");
                }
            }

            if (_environmentMode == EnvironmentMode.Production)
            {
                jobRunStatus.Errors.Add("Environment mode is production!");
            }

            var allAllowedTenantInfoErrors = ValidateAllowedTenantInfo(requiredDemoTestStatusType);

            if (allAllowedTenantInfoErrors.Any())
            {
                jobRunStatus.Errors.AddRange(allAllowedTenantInfoErrors);
            }

            // Returning here also keeps the tenant reads below from running when
            // _allowedTenantInfo is null, because ValidateAllowedTenantInfo always adds an error
            // in that case.
            if (jobRunStatus.Errors.Any())
            {
                return jobRunStatus;
            }

            // AppSettings
            jobRunStatus.CronSchedulingExpression = _appSettings.DemoDataInjectionSettings.CronSchedulingExpression;

            // AllowedTenant
            if (!String.IsNullOrEmpty(_allowedTenantInfo.DemoTestInfo.CronSchedulingExpression))
            {
                // A non-empty tenant expression overrides the app-wide one. For example, a
                // settings value A with a tenant value B gives B, while an empty tenant value
                // leaves A.
                jobRunStatus.CronSchedulingExpression = _allowedTenantInfo.DemoTestInfo.CronSchedulingExpression;
            }

            return jobRunStatus;
        }

        /// <summary>
        /// Works like the restore check but ignores TaskEnabled and never sets
        /// CronSchedulingExpression, so only RunJob and Errors carry meaning here.
        /// </summary>
        public JobRunStatus GetInjectDataStatus(DemoTestStatusType requiredDemoTestStatusType)
        {
            var jobRunStatus = new JobRunStatus();

            var errorDemoTestStatusType = ValidateDemoTestStatusType(requiredDemoTestStatusType);

            if (!String.IsNullOrEmpty(errorDemoTestStatusType))
            {
                jobRunStatus.Errors.Add(errorDemoTestStatusType);
            }

            if (_environmentMode == EnvironmentMode.Production)
            {
                jobRunStatus.Errors.Add("Environment mode is production!");
            }

            // When the tenant's InjectAtStartup flag is set, it decides on its own: tenant false
            // with settings true is an error, and tenant true with settings false passes. Only a
            // null flag, or a null tenant, falls back to
            // DemoDataInjectionSettings.InjectAtStartup.
            if (_allowedTenantInfo?.DemoTestInfo.InjectAtStartup != null)
            {
                if (_allowedTenantInfo.DemoTestInfo.InjectAtStartup == false)
                {
                    jobRunStatus.Errors.Add("Inject at startup not possible since AllowedTenantInfo inject flag is set to false!");
                }
            }
            else
            {
                if (!_appSettings.DemoDataInjectionSettings.InjectAtStartup)
                {
                    jobRunStatus.Errors.Add("Inject at startup not possible since DemoDataInjectionSettings inject flag is set to false!");
                }
            }

            var allAllowedTenantInfoErrors = ValidateAllowedTenantInfo(requiredDemoTestStatusType);

            if (allAllowedTenantInfoErrors.Any())
            {
                jobRunStatus.Errors.AddRange(allAllowedTenantInfoErrors);
            }

            return jobRunStatus;
        }

        /// <summary>
        /// Returns an empty list when the tenant passes. The inactive message and the wrong-status
        /// message can both be added for the same tenant.
        /// </summary>
        public List<String> ValidateAllowedTenantInfo(DemoTestStatusType requiredDemoTestStatusType)
        {
            var jobRunError = new List<String>();

            if (_allowedTenantInfo != null)
            {
                if (!_allowedTenantInfo.IsActive)
                {
                    jobRunError.Add($"AllowedTenant with tenantId: {_allowedTenantInfo.TenantId} is not active!");
                }

                if (_allowedTenantInfo.DemoTestInfo.Status != requiredDemoTestStatusType)
                {
                    jobRunError.Add($"AllowedTenant with tenantId: {_allowedTenantInfo.TenantId} has wrong status! Required status: {requiredDemoTestStatusType}");
                }
            }
            else
            {
                // _allowedTenantInfo is null here, so the interpolated tenant id comes out empty
                // in the message.
                jobRunError.Add($"AllowedTenant with tenantId: {_allowedTenantInfo?.TenantId} not found/empty!");

                return jobRunError;
            }

            return jobRunError;
        }

        #endregion

        #region "Support Methods"

        /// <summary>
        /// Returns null rather than an empty string when the type is allowed; callers test the
        /// result with String.IsNullOrEmpty.
        /// </summary>
        public String ValidateDemoTestStatusType(DemoTestStatusType requiredDemoTestStatusType)
        {
            if (!ValidDemoTestStatusTypes().Contains(requiredDemoTestStatusType))
            {
                return $"DemoTestStatusType not valid as a job type: {requiredDemoTestStatusType.ToString()}";
            }

            return null;
        }

        #endregion
    }

    /// <summary>
    /// Only forwards its arguments to the constructor, so each call gives a new, independent
    /// helper.
    /// </summary>
    public class DemoTestJobHelperFactory
    {
        #region Public Methods

        public static DemoTestJobHelper Create(
            AppSettings appSettings,
            EnvironmentMode environmentMode,
            AllowedTenantInfoModel allowedTenantInfo)
        {
            return new DemoTestJobHelper(
                appSettings,
                environmentMode,
                allowedTenantInfo);
        }

        #endregion
    }

    /// <summary>
    /// Result of a job check: DemoTestJobHelper adds the errors and sets the cron expression, and
    /// RunJob follows from the errors.
    /// </summary>
    public class JobRunStatus
    {
        #region "Properties"

        public JobRunStatus()
        {
            // Errors starts as an empty list so the checks can Add to it directly.
            Errors = new List<String>();
        }

        public String CronSchedulingExpression { get; set; }

        public Boolean RunJob
        {
            get
            {
                // Has no backing field and is recomputed from Errors on every read.
                return Errors.Count == 0;
            }
        }

        public List<String> Errors { get; set; }

        public String MergedErrorList
        {
            get
            {
                // For example, errors "a" and "b" give "a,b", and an empty list gives an empty
                // string.
                return String.Join(",", Errors);
            }
        }

        #endregion
    }
}
