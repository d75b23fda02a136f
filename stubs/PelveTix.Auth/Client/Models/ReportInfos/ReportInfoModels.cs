// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System;
using System.Collections.Generic;
using PelveTix.Auth.Client.Types;
using PelveTix.Auth.Client.Types.OperationPortals;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    /// <summary>
    /// What an installation reports about itself: the base facts and any number of system info items.
    /// </summary>
    public class ReportSystemInfoContract
    {
        public string AppName { get; set; }
        public string FriendlyAppName { get; set; }
        public string ApplicationId { get; set; }
        public SystemApplicationType ApplicationType { get; set; }
        public DateTime DateNowUtc { get; set; }
        public string Version { get; set; }
        public int NumberOfUsers { get; set; }
        public int NumberOfSyncUsers { get; set; }
        public ProductInfo ProductInfo { get; set; }
        public CodeRepoInfo CodeRepoInfo { get; set; }
        public SettingInfo SettingInfo { get; set; }
        public DependencyInfo DependencyInfo { get; set; }
        public LocalizationInfo LocalizationInfo { get; set; }
        public List<SystemInfoItem> SystemInfoItems { get; set; } = new List<SystemInfoItem>();
    }

    /// <summary>
    /// The base facts a report starts from.
    /// </summary>
    public class ReportSystemInfoContractParams
    {
        public string AppName { get; set; }
        public string FriendlyAppName { get; set; }
        public string ApplicationId { get; set; }
        public SystemApplicationType ApplicationType { get; set; }
        public DateTime DateNowUtc { get; set; }
        public string Version { get; set; }
        public int NumberOfUsers { get; set; }
        public int NumberOfSyncUsers { get; set; }
        public ProductInfo ProductInfo { get; set; }
        public CodeRepoInfo CodeRepoInfo { get; set; }
        public SettingInfo SettingInfo { get; set; }
        public DependencyInfo DependencyInfo { get; set; }
        public LocalizationInfo LocalizationInfo { get; set; }
    }

    /// <summary>
    /// One reported value: its key and title, and the value as JSON with the name of its type.
    /// </summary>
    public class SystemInfoItem
    {
        public string Key { get; set; }
        public string FriendlyTitle { get; set; }
        public string ValueTypeName { get; set; }
        public string ValueAsJson { get; set; }
    }

    public class ProductInfo
    {
        public string ProductFullName { get; set; }
        public string SystemDescription { get; set; }
        public string LicenseKey { get; set; }
        public int EnvironmentModeFlag { get; set; }
        public string CustomerIdPart { get; set; }
        public List<ProductInfoTenant> Tenants { get; set; } = new List<ProductInfoTenant>();
        public int VersionPelveTix { get; set; }
        public string VersionBase { get; set; }
        public string VersionAuthContract { get; set; }
        public string VersionModule { get; set; }
        public string VersionEnvironment { get; set; }
    }

    public class ProductInfoTenant
    {
        public string TenantId { get; set; }
        public string TenantName { get; set; }
    }

    public class CodeRepoInfo
    {
        public string ShortVersionHash { get; set; }
        public string BranchName { get; set; }
        public string RepoUrl { get; set; }
        public DateTime? BuildDate { get; set; }
        public string BuildUser { get; set; }
        public string Tag { get; set; }
        public string LastCommitMessage { get; set; }
    }

    /// <summary>
    /// The installation's settings, encrypted, under their id.
    /// </summary>
    public class SettingInfo
    {
        public SettingInfo(string id)
        {
            Id = id;
        }

        public string Id { get; set; }
        public string AppSettingsJson { get; set; }
    }

    public class DependencyInfo
    {
        public string ApplicationId { get; set; }
        public ApplicationType ApplicationType { get; set; }
        public ApplicationEnvironment ApplicationEnvironment { get; set; }
        public List<DependencyInfoItem> DependencyInfoItems { get; set; } = new List<DependencyInfoItem>();
    }

    /// <summary>
    /// A system the application depends on, such as a database: where it is, never its credentials.
    /// </summary>
    public class DependencyInfoItem
    {
        public string ApplicationId { get; set; }
        public string Name { get; set; }
        public string DependencyType { get; set; }
        public string ProviderName { get; set; }
        public string Server { get; set; }
        public string Database { get; set; }
    }

    public class LocalizationInfo
    {
        public string Domain { get; set; }
        public string IPAddress { get; set; }
    }

    public class ConnectionStringItem
    {
        public string Name { get; set; }
        public string ConnectionString { get; set; }
        public string ProviderName { get; set; }
    }
}
