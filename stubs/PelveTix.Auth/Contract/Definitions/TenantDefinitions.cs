// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System.Collections.Generic;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;

namespace PelveTix.Auth.Contract.Definitions
{
    /// <summary>
    /// The tenants every installation knows. Each call returns a new instance.
    /// </summary>
    public static class TenantDefinitions
    {
        /// <summary>
        /// The company tenant, "VP_PelveTix_Tenant_FenteVia".
        /// </summary>
        public static TenantConfig GetFenteViaTenant()
        {
            return new TenantConfig
            {
                TenantId = ConfigIdHelper.GetId("VP", ConfigModuleType.PelveTix, ConfigEntityType.Tenant, "FenteVia"),
                Name = "FenteVia",
            };
        }

        /// <summary>
        /// The test tenant, "TEST_PelveTix_Tenant_TestCompany".
        /// </summary>
        public static TenantConfig GetTestTenant()
        {
            return new TenantConfig
            {
                TenantId = ConfigIdHelper.GetId("TEST", ConfigModuleType.PelveTix, ConfigEntityType.Tenant, "TestCompany"),
                Name = "Test Company",
            };
        }

        /// <summary>
        /// The tenant that serves "any tenant" (a void pointer): the tenant with the "VP" prefix.
        /// </summary>
        public static TenantConfig GetVoidPointerTenant()
        {
            return GetFenteViaTenant();
        }
    }

    /// <summary>
    /// Ids of the auth server's own custom field entity definitions.
    /// </summary>
    public static class AuthDefinitions
    {
        public static string GetCustomFieldUserDefinitionId()
        {
            return ConfigIdHelper.GetId("PelveTix", ConfigModuleType.Auth, ConfigEntityType.CustomFieldEntityDefinition, "User");
        }

        public static string GetCustomFieldGroupDefinitionId()
        {
            return ConfigIdHelper.GetId("PelveTix", ConfigModuleType.Auth, ConfigEntityType.CustomFieldEntityDefinition, "Group");
        }
    }

    /// <summary>
    /// OAuth grant type lists for application clients. Each read returns a new list.
    /// </summary>
    public static class GlobalAppDefinitions
    {
        public static List<string> GrantTypesImplicit => new List<string> { "implicit" };
        public static List<string> GrantTypesClientCredentials => new List<string> { "client_credentials" };
    }
}
