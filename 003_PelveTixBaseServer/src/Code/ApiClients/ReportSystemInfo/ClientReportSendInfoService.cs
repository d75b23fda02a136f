/*
 * Gathers a system report about this admin portal and sends it to a report server as a command
 * message. SendInfo quietly stops if no report server URL is set or the default database is down.
 * It then requires a four-part ApplicationId and collects user counts, versions, product and
 * code-repository details, the merged settings encrypted under an id built from that
 * ApplicationId, the default database dependency and the active tenants. ReportSystemInfoService
 * assembles the contract, and registered append providers may modify it in execution order. The
 * result is serialized, wrapped and posted through the REST client, with failures returned as
 * messages in ReportSendInfoResult.
 */
using System.Reflection;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Auth.Client.Code.ApiClients.Rest;
using PelveTix.Auth.Client.Code.Services;
using PelveTix.Auth.Client.Models;
using PelveTix.Auth.Client.Models.ReportInfos;
using PelveTix.Auth.Client.Types;
using PelveTix.Auth.Client.Types.OperationPortals;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.SharedInterfaces;
using PelveTix.Auth.Contract.Types;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Shared.Server.Services;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.SystemConfigurations;
using PelveTix.Auth.Client.Code.ApiClients.Connections;
using PelveTix.Shared.Core.Code.ReportSystem;
using PelveTix.Shared.Core.Helpers;

namespace PelveTix.Base.Server.Code.ApiClients.ReportSystemInfo
{
    public class ClientReportSendInfoService : IClientReportSendInfoService
    {
        private readonly ReportSystemInfoService _reportSystemInfoService;
        private readonly AppSettings _appSettings;
        private readonly ProductVersionService _productVersionService;
        private readonly ILogger _logger;
        private readonly RestClientReportInfoService _restClientReportInfoService;
        private readonly IStorage _storage;
        private readonly IAccountWebAppService _accountWebAppService;
        private readonly SystemConfigurationWebAppService _systemConfigurationWebAppService;
        private readonly IAuthContractCryptionHandler _cryptionHandler;
        private readonly IAuthContractJsonConverter _jsonConverter;
        private readonly IConfiguration _configuration;
        private readonly IEnumerable<IReportSystemAppendProvider> _reportSystemAppendProviders;
        private readonly ReportInfoSettingsConnection _reportInfoSettingsConnection;
        public ClientReportSendInfoService(
            ReportSystemInfoService reportSystemInfoService,
            AppSettings appSettings,
            ProductVersionService productVersionService,
            ILogger<ReportSystemInfoService> logger,
            RestClientReportInfoService restClientReportInfoService,
            IStorage storage,
            IAccountWebAppService accountWebAppService,
            SystemConfigurationWebAppService systemConfigurationWebAppService,
            IAuthContractCryptionHandler cryptionHandler,
            IAuthContractJsonConverter jsonConverter,
            IConfiguration configuration,
            IEnumerable<IReportSystemAppendProvider> reportSystemAppendProviders,
            ReportInfoSettingsConnection reportInfoSettingsConnection
            )
        {
            _reportSystemInfoService = reportSystemInfoService;
            _appSettings = appSettings;
            _productVersionService = productVersionService;
            // The logger is injected with the ReportSystemInfoService category, so messages from
            // this class are logged under that category.
            _logger = logger;
            _restClientReportInfoService = restClientReportInfoService;
            _storage = storage;
            _accountWebAppService = accountWebAppService;
            _systemConfigurationWebAppService = systemConfigurationWebAppService;
            _cryptionHandler = cryptionHandler;
            _jsonConverter = jsonConverter;
            _configuration = configuration;
            _reportSystemAppendProviders = reportSystemAppendProviders;
            _reportInfoSettingsConnection = reportInfoSettingsConnection;
        }

        public ReportSendInfoResult SendInfo()
        {
            var result = new ReportSendInfoResult();
            _logger.LogDebug("ReportSystemInfoServiceJob has started!");
            // Both early exits return a fresh result that has no errors and sends nothing, so an
            // empty error list alone does not show that a report went out.
            if (string.IsNullOrEmpty(_reportInfoSettingsConnection.ReportServerUrl))
            {
                _logger.LogInformation("ReportSystemInfoServiceJob escaped since empty report server url in the ReportInfoSettingsConnection!");
                return new ReportSendInfoResult();
            }

            var defaultConnectionString = SettingsHelper.GetDefaultConnectionString();
            if (!BaseDbHelper.IsDatabaseConnectionUp(defaultConnectionString))
            {
                _logger.LogInformation("ReportSystemInfoServiceJob escaped since database connection is not up!");
                return new ReportSendInfoResult();
            }

            string appName = _appSettings.MonitorSettings.ApplicationName;
            DateTime dateOfExecution = _reportSystemInfoService.GetDateOfExecution(DateTime.UtcNow);
            int numberOfUsers = _accountWebAppService.GetAllActiveUsersCount(null);
            ProductVersion productVersion = _productVersionService.GetVersion();
            string customerIdPart = "VP";
            string uniqueNamePart = nameof(SettingInfo);

            if (string.IsNullOrEmpty(_appSettings.ApplicationId))
            {
                result.Errors.Add("ApplicationId is empty/null!");
                return result;
            }

            // For "T1_Mod_Ent_Main" the split gives four parts. The customer part becomes "T1",
            // the unique name part "Main", and the third part is replaced by "SettingsInfo" when
            // the settings id is built. Any other number of underscore-separated parts ends the
            // run with an error.
            string[] parts = _appSettings.ApplicationId.Split('_');
            if (parts.Length != 4)
            {
                result.Errors.Add("ApplicationId seems invalid format. Should contain four parts! TenantIdPart_ModulePart_EntityNamePart_UniqueNamePart.");
                return result;
            }

            customerIdPart = parts[0];
            uniqueNamePart = parts[3];

            string settingsInfoEncryptId = ConfigIdHelper.GetId(customerIdPart, parts[1], "SettingsInfo", uniqueNamePart);
            // Counts only synchronised auth users whose DeletedUtc is null.
            int numberOfSyncUsers = _storage.AuthUsers.Count(x => x.DeletedUtc == null);
            var tenantsInfo = GetActiveConnectedTenants();

            var productInfo = new ProductInfo()
            {
                ProductFullName = _appSettings.ProductInfoSettings.FullName,
                SystemDescription = _appSettings.ProductInfoSettings.SystemDescription,
                LicenseKey = _appSettings.ProductInfoSettings.LicenseKey,
                EnvironmentModeFlag = (int)GetEnvironmentModeTypeFlag(),
                Tenants = tenantsInfo,
                CustomerIdPart = customerIdPart,
                VersionPelveTix = 4,
                VersionBase = productVersion.BaseVersion,
                VersionAuthContract = productVersion.AuthContractVersion,
                VersionModule = productVersion.ModuleVersion,
                VersionEnvironment = Environment.Version.ToString()
            };

            // An unset or unparsable build date leaves BuildDate null without adding an error; a
            // parsed value is used as it comes, with no UTC conversion in this code.
            DateTime? buildDateUtc = null;
            if (!string.IsNullOrEmpty(_appSettings.CodeRepoInfoSettings.BuildDate))
            {
                DateTime buildDateTryParse = DateTime.MinValue;
                if (DateTime.TryParse(_appSettings.CodeRepoInfoSettings.BuildDate, out buildDateTryParse))
                {
                    buildDateUtc = buildDateTryParse;
                }
            }

            var codeRepoInfo = new CodeRepoInfo()
            {
                ShortVersionHash = _appSettings.CodeRepoInfoSettings.ShortVersionHash,
                BranchName = _appSettings.CodeRepoInfoSettings.BranchName,
                RepoUrl = _appSettings.CodeRepoInfoSettings.RepoUrl,
                BuildDate = buildDateUtc,
                BuildUser = _appSettings.CodeRepoInfoSettings.BuildUser,
                Tag = _appSettings.CodeRepoInfoSettings.Tag,
                LastCommitMessage = _appSettings.CodeRepoInfoSettings.LastCommitMessage
            };

            // Secrets are left out by showSecret: false. The JSON is encrypted with
            // settingsInfoEncryptId as the code, and that same id is set as the SettingInfo id, so
            // the ciphertext is sent together with the id it was encrypted under.
            MergedAppSettingsViewModel settings = _systemConfigurationWebAppService.GetMergedAppSettings(showSecret: false);

            string json = _jsonConverter.SerializeObject(settings);

            string encrypJson = _cryptionHandler.EncryptStringWithCode(settingsInfoEncryptId, json);
            var settingInfo = new SettingInfo(settingsInfoEncryptId)
            {
                Id = settingsInfoEncryptId,
                AppSettingsJson = encrypJson
            };

            var dependencyInfo = new DependencyInfo()
            {
                ApplicationId = _appSettings.ApplicationId,
                ApplicationType = ApplicationType.AdminPortal,
                ApplicationEnvironment = GetApplicationEnvironment(),
                DependencyInfoItems = new List<DependencyInfoItem>()
            };

            // Only the default connection is reported, under the name "DefaultConnection"; when no
            // item comes back, the dependency list is sent empty.
            DependencyInfoItem? dependencyInfoItem = GetDatabaseDependencyInfoItem(_appSettings.ApplicationId, defaultConnectionString, "DefaultConnection", "System.Data.SqlClient");
            if (dependencyInfoItem != null)
            {
                dependencyInfo.DependencyInfoItems.Add(dependencyInfoItem);
            }

            string localIP = "";

            var localization = new LocalizationInfo()
            {
                Domain = _appSettings.ApplicationUrl,
                IPAddress = localIP,
            };

            var reportSystemInfoParams = new ReportSystemInfoContractParams()
            {
                AppName = appName,
                DateNowUtc = dateOfExecution,
                NumberOfUsers = numberOfUsers,
                Version = productVersion.BaseVersion,
                NumberOfSyncUsers = numberOfSyncUsers,
                ProductInfo = productInfo,
                CodeRepoInfo = codeRepoInfo,
                SettingInfo = settingInfo,
                DependencyInfo = dependencyInfo,
                LocalizationInfo = localization,
                ApplicationId = _appSettings.ApplicationId,
                FriendlyAppName = _appSettings.FriendlyApplicationName,
                ApplicationType = SystemApplicationType.AdminPortal
            };

            // The base contract is created first, then three items are appended to its
            // SystemInfoItems in this order: versions, product infos, code repository infos.
            var reportSystemInfoContract = _reportSystemInfoService.CreateBaseReportSystemInfoContract(reportSystemInfoParams);


            var productVersionItem = _reportSystemInfoService.GetSystemInfoItem(ReportSystemInfoDefintionFactory.CreateInstance<ReportSystemInfoDefintions.PelveTixVersions>(),
                _reportSystemInfoService.GetVersions(productInfo));

            reportSystemInfoContract.SystemInfoItems.Add(productVersionItem);

            var productInfoItem = _reportSystemInfoService.GetSystemInfoItem(ReportSystemInfoDefintionFactory.CreateInstance<ReportSystemInfoDefintions.PelveTixProductInfos>(),
                _reportSystemInfoService.GetProductInfos(productInfo));

            reportSystemInfoContract.SystemInfoItems.Add(productInfoItem);


            var codeRepoItem = _reportSystemInfoService.GetSystemInfoItem(ReportSystemInfoDefintionFactory.CreateInstance<ReportSystemInfoDefintions.CodeRepoInfos>(), _reportSystemInfoService.GetCodeRepoInfos(codeRepoInfo));

            reportSystemInfoContract.SystemInfoItems.Add(codeRepoItem);

            if (_reportSystemAppendProviders != null)
            {
                // Providers run in the order GetItemsInExecutionOrder gives. Each receives the
                // contract returned by the previous one, so a provider may replace the contract
                // object and not only change it.
                var execOrderedReportSystemAppendProviders = _reportSystemAppendProviders.ToList().GetItemsInExecutionOrder().ToList();
                foreach (var item in execOrderedReportSystemAppendProviders)
                {
                    reportSystemInfoContract = item.Modify(reportSystemInfoContract, _reportSystemInfoService);
                }
            }

            result.ReportSystemInfoContract = reportSystemInfoContract;
            // Serialization runs after every provider has run, so their changes appear in the JSON
            // and in the command message built from it.
            result.ReportSystemInfoContractAsJson = _reportSystemInfoService.GetObjectAsJsonData(result.ReportSystemInfoContract);
            result.CommandMessageWebContract = _reportSystemInfoService.CreateCommandMessageContract(result.ReportSystemInfoContractAsJson);

            // The full JSON is written only when this setting is true, and then only at debug
            // level.
            if (_appSettings.ReportSystemInfoSettings.JsonDebugLog == true)
            {
                _logger.LogDebug("ReportSystemInfo as Json: " + result.ReportSystemInfoContractAsJson);
            }

            //sent data
            bool sendSuccess = false;
            // An exception leaves sendSuccess false, so a throwing send records two errors: the
            // exception message and the generic send failure. A send that returns false records
            // only the second. The contract, JSON and command message are returned in every case.
            try
            {
                sendSuccess = _restClientReportInfoService.SendCommandMessage(result.CommandMessageWebContract);
            }
            catch (Exception ex)
            {
                result.Errors.Add("Exception occured when sending report system info. Message: " + ex.Message);
            }

            if (!sendSuccess)
            {
                result.Errors.Add("Failed to send command message with report system info!");
            }

            return result;
        }

        /// <summary>
        /// Wraps one connection string in a list for CreateSqlDependencyInfos and accepts the
        /// answer only when it holds exactly one item. A count of zero or more than one logs an
        /// error and yields null. A null list yields null without logging, and an empty connection
        /// string logs a warning.
        /// </summary>
        public DependencyInfoItem? GetDatabaseDependencyInfoItem(string applicationId, string connectionString, string databaseName, string providerName = "System.Data.SqlClient")
        {
            if (!string.IsNullOrEmpty(connectionString))
            {
                var connectionStrings = new List<ConnectionStringItem>()
                    {
                        new ConnectionStringItem(){ Name = databaseName, ConnectionString = connectionString, ProviderName = providerName }
                    };

                var dependencyInfoItems = _reportSystemInfoService.CreateSqlDependencyInfos(applicationId, connectionStrings);
                if (dependencyInfoItems != null)
                {
                    if (dependencyInfoItems.Count == 1)
                    {
                        return dependencyInfoItems[0];
                    }
                    else
                    {
                        _logger.LogError("Invalid numbers of database connections returned with name: " + databaseName + ", count: " + dependencyInfoItems.Count.ToString());
                    }
                }
            }
            else
            {
                _logger.LogWarning("No database connection found with name: " + databaseName);
            }

            return null;
        }

        /// <summary>
        /// Reads the default connection string again and maps each cached active tenant to its id
        /// and name, in the order they are returned.
        /// </summary>
        public List<ProductInfoTenant> GetActiveConnectedTenants()
        {
            var tenantsInfo = new List<ProductInfoTenant>();
            string defaultConnectionString = SettingsHelper.GetDefaultConnectionString();
            var tenants = BaseDbHelper.GetCachedActiveTenants(defaultConnectionString);
            foreach (TenantDbModel tenant in tenants)
            {
                tenantsInfo.Add(new ProductInfoTenant()
                {
                    TenantId = tenant.Id,
                    TenantName = tenant.Name
                });
            }

            return tenantsInfo;
        }

        /// <summary>
        /// Maps the four known environment modes one to one; any other mode falls back to
        /// Development.
        /// </summary>
        public EnvironmentModeType GetEnvironmentModeTypeFlag()
        {
            var mode = SettingsHelper.GetEnvironmentMode();

            if (mode == EnvironmentMode.Development)
            {
                return EnvironmentModeType.Development;
            }
            if (mode == EnvironmentMode.Staging)
            {
                return EnvironmentModeType.Staging;
            }
            if (mode == EnvironmentMode.Test)
            {
                return EnvironmentModeType.Test;
            }
            if (mode == EnvironmentMode.Production)
            {
                return EnvironmentModeType.Production;
            }

            return EnvironmentModeType.Development;
        }

        /// <summary>
        /// Applies the same mapping as GetEnvironmentModeTypeFlag to ApplicationEnvironment, again
        /// reporting unknown modes as Development.
        /// </summary>
        public ApplicationEnvironment GetApplicationEnvironment()
        {
            var mode = SettingsHelper.GetEnvironmentMode();
            if (mode == EnvironmentMode.Development)
            {
                return ApplicationEnvironment.Development;
            }
            else if (mode == EnvironmentMode.Staging)
            {
                return ApplicationEnvironment.Staging;
            }
            else if (mode == EnvironmentMode.Test)
            {
                return ApplicationEnvironment.Test;
            }
            else if (mode == EnvironmentMode.Production)
            {
                return ApplicationEnvironment.Production;
            }

            return ApplicationEnvironment.Development;
        }


        /// <summary>
        /// Reflects over the public properties of the runtime AppSettings type and keeps only those
        /// declared as string, keyed by property name. Nested settings objects and other types are
        /// skipped, and a null string is stored as a null value. This static method is not called
        /// by SendInfo.
        /// </summary>
        public static SystemConfigurationSettingsList GetConfigurationSettings(AppSettings appSettings)
        {
            var settings = new SystemConfigurationSettingsList()
            {
                Settings = new Dictionary<string, string>()
            };

            Type type = appSettings.GetType();
            PropertyInfo[] properties = type.GetProperties();
            if (properties != null)
            {
                foreach (var prop in properties)
                {
                    var name = prop.Name;
                    var data = prop.GetValue(appSettings, null);
                    if (prop.PropertyType == typeof(string))
                    {
                        string value = (string)data;
                        settings.Settings.Add(name, value);
                    }
                }
            }

            return settings;
        }

        /// <summary>
        /// Builds a dictionary with exactly three fixed keys from the given ProductVersion. Unlike
        /// the ReportSystemInfoService.GetVersions call in SendInfo, which takes a ProductInfo,
        /// this static method reads a ProductVersion directly.
        /// </summary>
        public static VersionList GetVersions(ProductVersion version)
        {
            var versionList = new VersionList()
            {
                Versions = new Dictionary<string, string>()
                {
                    {"BaseVersion", version.BaseVersion},
                    {"AuthContractVersion", version.AuthContractVersion},
                    {"ModuleVersion", version.ModuleVersion}
                }
            };

            return versionList;
        }


    }
}
