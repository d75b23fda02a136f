// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using PelveTix.Auth.Client.Code.ApiClients.Connections;
using PelveTix.Auth.Client.Models;
using PelveTix.Auth.Client.Models.ReportInfos;
using PelveTix.Auth.Client.Types;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.Services
{
    /// <summary>
    /// The key and title of one kind of system info item.
    /// </summary>
    public interface IReportSystemInfoDefintion
    {
        string Key { get; }
        string FriendlyTitle { get; }
    }

    public static class ReportSystemInfoDefintionFactory
    {
        public static T CreateInstance<T>() where T : IReportSystemInfoDefintion, new()
        {
            return new T();
        }
    }

    /// <summary>
    /// The system info items every installation reports.
    /// </summary>
    public class ReportSystemInfoDefintions
    {
        public class PelveTixVersions : IReportSystemInfoDefintion
        {
            public string Key => "PelveTixVersions";
            public string FriendlyTitle => "PelveTix Versions";
        }

        public class PelveTixProductInfos : IReportSystemInfoDefintion
        {
            public string Key => "PelveTixProductInfos";
            public string FriendlyTitle => "PelveTix Product Infos";
        }

        public class CodeRepoInfos : IReportSystemInfoDefintion
        {
            public string Key => "CodeRepoInfos";
            public string FriendlyTitle => "Code Repository Infos";
        }
    }

    /// <summary>
    /// Builds the system info report and the command message that carries it to the report server.
    /// </summary>
    public class ReportSystemInfoService
    {
        private readonly ReportInfoSettingsConnection _reportInfoSettingsConnection;
        private readonly IAuthContractJsonConverter _jsonConverter;

        public ReportSystemInfoService(ReportInfoSettingsConnection reportInfoSettingsConnection, IAuthContractJsonConverter jsonConverter)
        {
            _reportInfoSettingsConnection = reportInfoSettingsConnection;
            _jsonConverter = jsonConverter;
        }

        /// <summary>
        /// The report is made once a day: its date is the UTC day of the run.
        /// </summary>
        public DateTime GetDateOfExecution(DateTime utcNow)
        {
            return DateTime.SpecifyKind(utcNow.Date, DateTimeKind.Utc);
        }

        public ReportSystemInfoContract CreateBaseReportSystemInfoContract(ReportSystemInfoContractParams contractParams)
        {
            return new ReportSystemInfoContract
            {
                AppName = contractParams.AppName,
                FriendlyAppName = contractParams.FriendlyAppName,
                ApplicationId = contractParams.ApplicationId,
                ApplicationType = contractParams.ApplicationType,
                DateNowUtc = contractParams.DateNowUtc,
                Version = contractParams.Version,
                NumberOfUsers = contractParams.NumberOfUsers,
                NumberOfSyncUsers = contractParams.NumberOfSyncUsers,
                ProductInfo = contractParams.ProductInfo,
                CodeRepoInfo = contractParams.CodeRepoInfo,
                SettingInfo = contractParams.SettingInfo,
                DependencyInfo = contractParams.DependencyInfo,
                LocalizationInfo = contractParams.LocalizationInfo,
                SystemInfoItems = new List<SystemInfoItem>(),
            };
        }

        public SystemInfoItem GetSystemInfoItem(IReportSystemInfoDefintion definition, object value)
        {
            return new SystemInfoItem
            {
                Key = definition.Key,
                FriendlyTitle = definition.FriendlyTitle,
                ValueTypeName = value?.GetType().FullName,
                ValueAsJson = GetObjectAsJsonData(value),
            };
        }

        public Dictionary<string, string> GetVersions(ProductInfo productInfo)
        {
            return new Dictionary<string, string>
            {
                { nameof(ProductInfo.VersionPelveTix), productInfo.VersionPelveTix.ToString() },
                { nameof(ProductInfo.VersionBase), productInfo.VersionBase },
                { nameof(ProductInfo.VersionAuthContract), productInfo.VersionAuthContract },
                { nameof(ProductInfo.VersionModule), productInfo.VersionModule },
                { nameof(ProductInfo.VersionEnvironment), productInfo.VersionEnvironment },
            };
        }

        public Dictionary<string, string> GetProductInfos(ProductInfo productInfo)
        {
            return new Dictionary<string, string>
            {
                { nameof(ProductInfo.ProductFullName), productInfo.ProductFullName },
                { nameof(ProductInfo.SystemDescription), productInfo.SystemDescription },
                { nameof(ProductInfo.CustomerIdPart), productInfo.CustomerIdPart },
                { nameof(ProductInfo.EnvironmentModeFlag), productInfo.EnvironmentModeFlag.ToString() },
                { nameof(ProductInfo.Tenants), string.Join(", ", (productInfo.Tenants ?? new List<ProductInfoTenant>()).Select(x => x.TenantId)) },
            };
        }

        public Dictionary<string, string> GetCodeRepoInfos(CodeRepoInfo codeRepoInfo)
        {
            return new Dictionary<string, string>
            {
                { nameof(CodeRepoInfo.ShortVersionHash), codeRepoInfo.ShortVersionHash },
                { nameof(CodeRepoInfo.BranchName), codeRepoInfo.BranchName },
                { nameof(CodeRepoInfo.RepoUrl), codeRepoInfo.RepoUrl },
                { nameof(CodeRepoInfo.BuildDate), codeRepoInfo.BuildDate?.ToString("o") },
                { nameof(CodeRepoInfo.BuildUser), codeRepoInfo.BuildUser },
                { nameof(CodeRepoInfo.Tag), codeRepoInfo.Tag },
                { nameof(CodeRepoInfo.LastCommitMessage), codeRepoInfo.LastCommitMessage },
            };
        }

        public string GetObjectAsJsonData(object value)
        {
            return _jsonConverter.SerializeObject(value);
        }

        /// <summary>
        /// A report system info command message carrying the report JSON, signed with the
        /// settings' user API key.
        /// </summary>
        public CommandMessageWebContract CreateCommandMessageContract(string reportSystemInfoContractAsJson)
        {
            return new CommandMessageWebContract
            {
                MessageType = MobileCommandMessageType.ReportSystemInfo,
                Message = reportSystemInfoContractAsJson,
                BuildNumber = GetType().Assembly.GetName().Version?.ToString(),
                CreatedUtc = DateTime.UtcNow,
                UserApiKey = _reportInfoSettingsConnection.UserApiKey,
            };
        }

        /// <summary>
        /// One database dependency per connection string: its server and database, read from the
        /// connection string; credentials are never taken.
        /// </summary>
        public List<DependencyInfoItem> CreateSqlDependencyInfos(string applicationId, List<ConnectionStringItem> connectionStrings)
        {
            var items = new List<DependencyInfoItem>();
            foreach (var connectionString in connectionStrings ?? new List<ConnectionStringItem>())
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = connectionString.ConnectionString };
                items.Add(new DependencyInfoItem
                {
                    ApplicationId = applicationId,
                    Name = connectionString.Name,
                    DependencyType = "Database",
                    ProviderName = connectionString.ProviderName,
                    Server = GetFirstValue(builder, "Server", "Data Source", "Address", "Addr", "Network Address"),
                    Database = GetFirstValue(builder, "Database", "Initial Catalog"),
                });
            }

            return items;
        }

        private static string GetFirstValue(DbConnectionStringBuilder builder, params string[] keys)
        {
            foreach (var key in keys)
            {
                if (builder.TryGetValue(key, out var value) && value != null)
                {
                    return value.ToString();
                }
            }

            return null;
        }
    }
}
