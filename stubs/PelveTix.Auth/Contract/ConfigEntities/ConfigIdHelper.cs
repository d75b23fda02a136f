// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System;

namespace PelveTix.Auth.Contract.ConfigEntities
{
    /// <summary>
    /// Builds and reads config ids. An id has four parts joined by "_": tenant prefix (or
    /// customer), module, entity type and key, for example "VP_PelveTix_Tenant_FenteVia".
    /// </summary>
    public static class ConfigIdHelper
    {
        private const char Separator = '_';

        public static string GetId(string prefix, string moduleName, string entityType, string key)
        {
            return string.Join(Separator, prefix, moduleName, entityType, key);
        }

        public static string GetId(string prefix, string moduleName, ConfigEntityType entityType, string key)
        {
            return GetId(prefix, moduleName, entityType.ToString(), key);
        }

        public static string GetId(string prefix, ConfigModuleType module, ConfigEntityType entityType, string key)
        {
            return GetId(prefix, module.ToString(), entityType.ToString(), key);
        }

        /// <summary>
        /// A new unique key with neither "_" nor "-" in it, so it fits as the last id part.
        /// </summary>
        public static string GenerateUniqueId()
        {
            return Guid.NewGuid().ToString("N").ToUpperInvariant();
        }

        /// <summary>
        /// The first part of a tenant id: "DEMO" for "DEMO_PelveTix_Tenant_DemoCompany". An id with
        /// no separator is its own prefix.
        /// </summary>
        public static string GetTenantIdPrefixFromTenantId(string tenantId)
        {
            if (string.IsNullOrEmpty(tenantId))
            {
                throw new ArgumentException("TenantId is missing!", nameof(tenantId));
            }

            var index = tenantId.IndexOf(Separator);
            return index < 0 ? tenantId : tenantId.Substring(0, index);
        }

        /// <summary>
        /// A new id in the tenant's prefix, for example "TEST_Base_CustomField_&lt;unique&gt;".
        /// </summary>
        public static string GetUniqueIdFromTenantId(string tenantId, ConfigModuleType module, ConfigEntityType entityType)
        {
            return GetId(GetTenantIdPrefixFromTenantId(tenantId), module, entityType, GenerateUniqueId());
        }
    }

    public enum ConfigEntityType
    {
        Customer,
        Tenant,
        Application,
        Client,
        Activity,
        Role,
        Group,
        User,
        AccountUser,
        AuthUser,
        AuthUserAccount,
        CustomField,
        CustomFieldEntityDefinition,
    }

    public enum ConfigModuleType
    {
        PelveTix,
        Auth,
        Base,
        FenteVia,
    }
}
