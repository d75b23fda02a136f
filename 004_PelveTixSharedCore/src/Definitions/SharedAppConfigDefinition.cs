/*
 * Declares one module's authorization setup as static config objects: an application, custom field
 * entity definitions, clients, activities, roles, policies and one component. Ids come from
 * ConfigIdHelper.GetId, called with the customer id, the module name, an entity kind and a short
 * name. Policies are built from the role objects and check the "role" claim against role display
 * names such as "Base SystemAdmin". GetApplication gathers every GetAll* list into one
 * ApplicationConfig. Static field initializers run in textual order, so each role must stay
 * declared above any policy that reads its Name.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.ConfigEntities.CustomFields;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Definitions.AppConfigs;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Definitions.AppConfigTexts;
using PelveTix.Shared.Core.Definitions.AppConfigTexts.Component;
using PelveTix.Shared.Core.Definitions.AppConfigTexts.Policys;
using PelveTix.Shared.Core.Definitions.AppConfigTexts.Roles;

namespace PelveTix.Shared.Core.Definitions
{
   /// <summary>
   /// Every config object lives in a static field. All instances of this class, and every call of
   /// GetApplication or a GetAll* method, therefore hand out the same role, policy, activity and
   /// client objects.
   /// </summary>
   public class SharedAppConfigDefinition : IAppConfigDefinition, IConfigSortable
   {
      /// <summary>
      /// Passed into every ConfigIdHelper.GetId call, every policy name constant and the
      /// application Scope. Editing it changes all of them at compile time.
      /// </summary>
      public const string CustomerId = "PelveTix";
      /// <summary>
      /// Prefix for display names, so role names read "Base SystemAdmin", client names "Base Web
      /// Mvc Client" and activity names "Base Jobs".
      /// </summary>
      public const string ModuleName = "Base";

      // Module-specific security policy constants
      public const string PolicyName_SystemAdmin = $"{CustomerId}_{ModuleName}_Policy_SystemAdmin";
      /// <summary>
      /// Every policy name follows the pattern CustomerId_ModuleName_Policy_Suffix. For example,
      /// this one becomes "PelveTix_Base_Policy_GraphiQL". Callers that check a policy by this
      /// string must use the constant rather than a literal so the two stay in step.
      /// </summary>
      public const string PolicyName_GraphiQL = $"{CustomerId}_{ModuleName}_Policy_GraphiQL";
      public const string PolicyName_SystemConfiguration = $"{CustomerId}_{ModuleName}_Policy_SystemConfiguration";
      public const string PolicyName_GdprSpecification = $"{CustomerId}_{ModuleName}_Policy_GdprSpecification";
      public const string PolicyName_ApiBasicAuthTenantClient = $"{CustomerId}_{ModuleName}_Policy_ApiBasicAuthTenantClient";
      public const string PolicyName_Impersonate = $"{CustomerId}_{ModuleName}_Policy_Impersonate";
      public const string PolicyName_Developer = $"{CustomerId}_{ModuleName}_Policy_Developer";
      public const string PolicyName_TenantMigrationAdmin = $"{CustomerId}_{ModuleName}_Policy_TenantMigrationAdmin";
      public const string PolicyName_EmailQueueManage = $"{CustomerId}_{ModuleName}_Policy_EmailQueueManage";
      public const string PolicyName_BackgroundJobsManage = $"{CustomerId}_{ModuleName}_Policy_BackgroundJobsManage";
      public const string PolicyName_Journal = $"{CustomerId}_{ModuleName}_Policy_Journal";
      /// <summary>
      /// Shared by Component_BaseCore and by the ComponentConfig on every role. Roles and the
      /// component are linked only through this name string.
      /// </summary>
      public const string ComponentName_BaseCore = "BaseCore";

      public string GetName()
      {
         // Reflection on the running method yields the type that declares GetName. The result is
         // therefore "SharedAppConfigDefinition", because the method is declared here.
         return MethodBase.GetCurrentMethod()!.DeclaringType!.Name;
      }

      public string GetModuleName()
      {
         return ModuleName;
      }

      /// <summary>
      /// Fixed value this definition reports through IConfigSortable when definitions are ordered.
      /// </summary>
      public double GetSortOrder()
      {
         return 1.1;
      }

      /// <summary>
      /// Builds a new ApplicationConfig on each call. Description is read from the embedded
      /// markdown resource "AppConfigDescription" on every call. The list properties are fresh
      /// lists that hold the shared static objects.
      /// </summary>
      public ApplicationConfig GetApplication()
      {
         // ModuleName.ToLower() gives "base", so ScopeDescription becomes " Your base information
         // with roles, policies etc. needed for this application", including the leading space.
         return new ApplicationConfig
         {
            ApplicationId = ConfigIdHelper.GetId(CustomerId, ModuleName, ConfigEntityType.Application, "BaseApp"),
            PrefixName = ModuleName,
            Name = "Base Application",
            Scope = CustomerId,
            ScopeDescription = $" Your {ModuleName.ToLower()} information with roles, policies etc. needed for this application",
            Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_AppConfigResource), "AppConfigDescription"),

            // generics
            CustomFieldEntityDefinitions = GetAllCustomFieldEntityDefinitions(),
            ApplicationClients = GetAllClients(),
            Activities = GetAllActivities(),
            ActivityIdsToRemove = GetActivityIdsToRemove(),
            Roles = GetAllRoles(),
            Policies = GetAllPolicies(),
            DefaultActivityRoles = GetAllDefaultActivityRoles(),
            ComponentConfigs = GetAllComponents(),
         };
      }

      #region CustomFieldEntityDefinitions

      /// <summary>
      /// These four definitions differ only in the short name given to GetId and used as Name.
      /// GetAllCustomFieldEntityDefinitions reads whatever each static field holds at the moment it
      /// is called.
      /// </summary>
      public static CustomFieldEntityConfigDefinition CustomFieldEntityGeneralDefinition = new CustomFieldEntityConfigDefinition
      {
         CustomFieldEntityDefinitionId = ConfigIdHelper.GetId(CustomerId, ModuleName, ConfigEntityType.CustomFieldEntityDefinition, "General"),
         Name = "General",
      };

      public static CustomFieldEntityConfigDefinition CustomFieldEntityTestValueDefinition = new CustomFieldEntityConfigDefinition
      {
         CustomFieldEntityDefinitionId = ConfigIdHelper.GetId(CustomerId, ModuleName, ConfigEntityType.CustomFieldEntityDefinition, "TestValue"),
         Name = "TestValue",
      };

      public static CustomFieldEntityConfigDefinition CustomFieldEntityTestCategoryDefinition = new CustomFieldEntityConfigDefinition
      {
         CustomFieldEntityDefinitionId = ConfigIdHelper.GetId(CustomerId, ModuleName, ConfigEntityType.CustomFieldEntityDefinition, "TestCategory"),
         Name = "TestCategory",
      };

      public static CustomFieldEntityConfigDefinition CustomFieldEntityTestCustomFieldDefinition = new CustomFieldEntityConfigDefinition
      {
         CustomFieldEntityDefinitionId = ConfigIdHelper.GetId(CustomerId, ModuleName, ConfigEntityType.CustomFieldEntityDefinition, "TestCustomField"),
         Name = "TestCustomField",
      };

      /// <summary>
      /// Returns a new list on each call, so callers can add or remove entries without touching the
      /// static fields. The definition objects inside the list are still shared.
      /// </summary>
      public static List<CustomFieldEntityConfigDefinition> GetAllCustomFieldEntityDefinitions()
      {
         return new List<CustomFieldEntityConfigDefinition>
         {
            CustomFieldEntityGeneralDefinition,
            CustomFieldEntityTestValueDefinition,
            CustomFieldEntityTestCategoryDefinition,
            CustomFieldEntityTestCustomFieldDefinition,
         };
      }
      #endregion

      #region Clients

      /// <summary>
      /// Browser client that uses the implicit grant and only the OpenID Connect scopes openid and
      /// profile, with RequireConsent set to false.
      /// </summary>
      public static ApplicationClientConfig ClientWebMvcClient = new ApplicationClientConfig
      {
         ClientId = ConfigIdHelper.GetId(CustomerId, ModuleName, ConfigEntityType.Client, "WebMvc"),
         ClientName = $"{ModuleName} Web Mvc Client",
         AllowedGrantTypes = GlobalAppDefinitions.GrantTypesImplicit,
         AllowedScopes = new List<string>() { "openid", "profile" },
         ProtocolType = "oidc",
         Secret = "<WEB_MVC_CLIENT_SECRET>",
         RequireConsent = false,
      };

      /// <summary>
      /// Client that uses the client credentials grant and is limited to the single scope
      /// "SyncApi".
      /// </summary>
      public static ApplicationClientConfig ClientSyncApiClient = new ApplicationClientConfig
      {
         ClientId = ConfigIdHelper.GetId(CustomerId, ModuleName, ConfigEntityType.Client, "SyncApi"),
         ClientName = $"{ModuleName} Web Sync Api Client",
         AllowedGrantTypes = GlobalAppDefinitions.GrantTypesClientCredentials,
         AllowedScopes = new List<string>()
         {
            "SyncApi",
         },
         ProtocolType = "oidc",
         Secret = "<SYNC_API_CLIENT_SECRET>",
         RequireConsent = false,
      };

      /// <summary>
      /// The order here is the order the clients appear in ApplicationConfig.ApplicationClients.
      /// </summary>
      public static List<ApplicationClientConfig> GetAllClients()
      {
         return new List<ApplicationClientConfig>
         {
            ClientWebMvcClient,
            ClientSyncApiClient,
         };
      }
      #endregion

      #region Activities

      /// <summary>
      /// CreateActivity reads only constants, so these fields can initialize before any other
      /// static field. An activity declared here but not listed in GetAllActivities never reaches
      /// GetApplication.
      /// </summary>
      public static ActivityConfig Activity_SystemConfiguration = CreateActivity("SystemConfiguration");
      public static ActivityConfig Activity_GdprSpecification = CreateActivity("GdprSpecification");
      public static ActivityConfig Activity_GraphiQL = CreateActivity("GraphiQL");
      public static ActivityConfig Activity_Jobs = CreateActivity("Jobs");
      public static ActivityConfig Activity_ApiBasicAuthTenantClient = CreateActivity("ApiBasicAuthTenantClient");
      public static ActivityConfig Activity_Impersonate = CreateActivity("Impersonate");

      /// <summary>
      /// An active activity of this module; its "activity" claim value is its id.
      /// </summary>
      private static ActivityConfig CreateActivity(string name)
      {
         // The argument becomes the last GetId segment. For example, CreateActivity("Jobs") calls
         // GetId("PelveTix", "Base", ConfigEntityType.Activity, "Jobs").
         var activityId = ConfigIdHelper.GetId(CustomerId, ModuleName, ConfigEntityType.Activity, name);
         // Name prefixes the module, so "Jobs" becomes "Base Jobs". Every activity created here is
         // marked Active.
         return new ActivityConfig { ActivityId = activityId, Name = $"{ModuleName} {name}", ClaimValue = activityId, Active = true };
      }

      /// <summary>
      /// Returns a new list of this module's activities on every call. The module removes none.
      /// </summary>
      public static List<ActivityConfig> GetAllActivities()
      {
         return new List<ActivityConfig>
         {
            Activity_SystemConfiguration,
            Activity_GdprSpecification,
            Activity_GraphiQL,
            Activity_Jobs,
            Activity_ApiBasicAuthTenantClient,
            Activity_Impersonate,
         };
      }

      /// <summary>
      /// Returns a fresh empty list on each call, so the ActivityIdsToRemove that GetApplication
      /// passes on is empty.
      /// </summary>
      public static List<string> GetActivityIdsToRemove()
      {
         return new List<string>();
      }
     #endregion

      #region Roles
      /// <summary>
      /// Each role builds its own ComponentConfig that carries only the name "BaseCore" instead of
      /// referencing Component_BaseCore. That field is declared further down and would still be
      /// null at this point during static initialization. The role Name, here "Base SystemAdmin",
      /// is the string the policies below match in the role claim, so renaming a role changes what
      /// a token must carry. Description is read once, when the type initializes, from the
      /// "SystemAdmin" markdown resource next to _RolesConfigResource.
      /// </summary>
      public static RoleConfig RoleSystemAdmin = new RoleConfig
      {
         RoleId = ConfigIdHelper.GetId(CustomerId, ModuleName, ConfigEntityType.Role, "SystemAdmin"),
         Name = $"{ModuleName} SystemAdmin",
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_RolesConfigResource), "SystemAdmin"),
         ComponentConfig = new ComponentConfig
         {
            Name = ComponentName_BaseCore,
         },
      };

      /// <summary>
      /// The remaining roles follow the same shape: an id from GetId with the role suffix, the name
      /// "Base " plus that suffix, and a description from the markdown resource with the same
      /// suffix.
      /// </summary>
      public static RoleConfig RoleDeveloper = new RoleConfig
      {
         RoleId = ConfigIdHelper.GetId(CustomerId, ModuleName, ConfigEntityType.Role, "Developer"),
         Name = $"{ModuleName} Developer",
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_RolesConfigResource), "Developer"),
         ComponentConfig = new ComponentConfig
         {
            Name = ComponentName_BaseCore,
         },
      };

      public static RoleConfig RoleTenantMigrationAdmin = new RoleConfig
      {
         RoleId = ConfigIdHelper.GetId(CustomerId, ModuleName, ConfigEntityType.Role, "TenantMigrationAdmin"),
         Name = $"{ModuleName} TenantMigrationAdmin",
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_RolesConfigResource), "TenantMigrationAdmin"),
         ComponentConfig = new ComponentConfig
         {
            Name = ComponentName_BaseCore,
         },
      };

      public static RoleConfig RoleEmailQueueManage = new RoleConfig
      {
         RoleId = ConfigIdHelper.GetId(CustomerId, ModuleName, ConfigEntityType.Role, "EmailQueueManage"),
         Name = $"{ModuleName} EmailQueueManage",
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_RolesConfigResource), "EmailQueueManage"),
         ComponentConfig = new ComponentConfig
         {
            Name = ComponentName_BaseCore,
         },
      };

      public static RoleConfig RoleBackgroundJobsManage = new RoleConfig
      {
         RoleId = ConfigIdHelper.GetId(CustomerId, ModuleName, ConfigEntityType.Role, "BackgroundJobsManage"),
         Name = $"{ModuleName} BackgroundJobsManage",
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_RolesConfigResource), "BackgroundJobsManage"),
         ComponentConfig = new ComponentConfig
         {
            Name = ComponentName_BaseCore,
         },
      };

      public static RoleConfig RoleImpersonate = new RoleConfig
      {
         RoleId = ConfigIdHelper.GetId(CustomerId, ModuleName, ConfigEntityType.Role, "Impersonate"),
         Name = $"{ModuleName} Impersonate",
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_RolesConfigResource), "Impersonate"),
         ComponentConfig = new ComponentConfig
         {
            Name = ComponentName_BaseCore,
         },
      };

      public static RoleConfig RoleApiBasicAuthTenantClient = new RoleConfig
      {
         RoleId = ConfigIdHelper.GetId(CustomerId, ModuleName, ConfigEntityType.Role, "ApiBasicAuthTenantClient"),
         Name = $"{ModuleName} ApiBasicAuthTenantClient",
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_RolesConfigResource), "ApiBasicAuthTenantClient"),
         ComponentConfig = new ComponentConfig
         {
            Name = ComponentName_BaseCore,
         },
      };

      public static RoleConfig RoleGdprSpecification = new RoleConfig
      {
         RoleId = ConfigIdHelper.GetId(CustomerId, ModuleName, ConfigEntityType.Role, "GdprSpecification"),
         Name = $"{ModuleName} GdprSpecification",
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_RolesConfigResource), "GdprSpecification"),
         ComponentConfig = new ComponentConfig
         {
            Name = ComponentName_BaseCore,
         },
      };

      public static RoleConfig RoleSystemConfiguration = new RoleConfig
      {
         RoleId = ConfigIdHelper.GetId(CustomerId, ModuleName, ConfigEntityType.Role, "SystemConfiguration"),
         Name = $"{ModuleName} SystemConfiguration",
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_RolesConfigResource), "SystemConfiguration"),
         ComponentConfig = new ComponentConfig
         {
            Name = ComponentName_BaseCore,
         },
      };

      public static RoleConfig RoleGraphiQL = new RoleConfig
      {
         RoleId = ConfigIdHelper.GetId(CustomerId, ModuleName, ConfigEntityType.Role, "GraphiQL"),
         Name = $"{ModuleName} GraphiQL",
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_RolesConfigResource), "GraphiQL"),
         ComponentConfig = new ComponentConfig
         {
            Name = ComponentName_BaseCore,
         },
      };

      public static RoleConfig RoleJournal = new RoleConfig
      {
         RoleId = ConfigIdHelper.GetId(CustomerId, ModuleName, ConfigEntityType.Role, "Journal"),
         Name = $"{ModuleName} Journal",
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_RolesConfigResource), "Journal"),
         ComponentConfig = new ComponentConfig
         {
            Name = ComponentName_BaseCore,
         },
      };

      /// <summary>
      /// Lists all eleven roles in declaration order. A role left out here is missing from
      /// GetApplication's Roles even though a policy still names it.
      /// </summary>
      public static List<RoleConfig> GetAllRoles()
      {
         return new List<RoleConfig>
         {
            RoleSystemAdmin,
            RoleDeveloper,
            RoleTenantMigrationAdmin,
            RoleEmailQueueManage,
            RoleBackgroundJobsManage,
            RoleImpersonate,
            RoleApiBasicAuthTenantClient,
            RoleGdprSpecification,
            RoleSystemConfiguration,
            RoleGraphiQL,
            RoleJournal,
         };
      }
      #endregion

      #region Policies
      
      /// <summary>
      /// Unlike the other policies, this one sets RequiredValues instead of AllowedValues and lists
      /// only "Base SystemAdmin" for the claim type "role". It must stay below RoleSystemAdmin,
      /// because reading Name from a still-null field throws during type initialization.
      /// </summary>
      public static PolicyConfig Policy_SystemAdmin = new PolicyConfig
      {
         Name = PolicyName_SystemAdmin,
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_PolicyConfigResource), "SystemAdmin"),
         RequiredClaim = new PolicyClaimConfig
         {
            ClaimType = Identity_JwtClaimTypes.Role,
            RequiredValues = new List<string>
            {
               RoleSystemAdmin.Name,
            },
         },
      };

      /// <summary>
      /// The role claim may carry either "Base GraphiQL" or "Base SystemAdmin". The policies after
      /// this one follow the same pattern, each listing its own role name together with the
      /// SystemAdmin role name.
      /// </summary>
      public static PolicyConfig Policy_GraphiQL = new PolicyConfig
      {
         Name = PolicyName_GraphiQL,
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_PolicyConfigResource), "GraphiQL"),
         RequiredClaim = new PolicyClaimConfig
         {
            ClaimType = Identity_JwtClaimTypes.Role,
            AllowedValues = new List<string>
            {
               RoleGraphiQL.Name,
               RoleSystemAdmin.Name,
            },
         },
      };

      public static PolicyConfig Policy_SystemConfiguration = new PolicyConfig
      {
         Name = PolicyName_SystemConfiguration,
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_PolicyConfigResource), "SystemConfiguration"),
         RequiredClaim = new PolicyClaimConfig
         {
            ClaimType = Identity_JwtClaimTypes.Role,
            AllowedValues = new List<string>
            {
               RoleSystemConfiguration.Name,
               RoleSystemAdmin.Name,
            },
         },
      };

      public static PolicyConfig Policy_GdprSpecification = new PolicyConfig
      {
         Name = PolicyName_GdprSpecification,
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_PolicyConfigResource), "GdprSpecification"),
         RequiredClaim = new PolicyClaimConfig
         {
            ClaimType = Identity_JwtClaimTypes.Role,
            AllowedValues = new List<string>
            {
               RoleGdprSpecification.Name,
               RoleSystemAdmin.Name,
            },
         },
      };

      public static PolicyConfig Policy_ApiBasicAuthTenantClient = new PolicyConfig
      {
         Name = PolicyName_ApiBasicAuthTenantClient,
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_PolicyConfigResource), "ApiBasicAuthTenantClient"),
         RequiredClaim = new PolicyClaimConfig
         {
            ClaimType = Identity_JwtClaimTypes.Role,
            AllowedValues = new List<string>
            {
               RoleApiBasicAuthTenantClient.Name,
               RoleSystemAdmin.Name,
            },
         },
      };

      public static PolicyConfig Policy_Impersonate = new PolicyConfig
      {
         Name = PolicyName_Impersonate,
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_PolicyConfigResource), "Impersonate"),
         RequiredClaim = new PolicyClaimConfig
         {
            ClaimType = Identity_JwtClaimTypes.Role,
            AllowedValues = new List<string>
            {
               RoleImpersonate.Name,
               RoleSystemAdmin.Name,
            },
         },
      };

      public static PolicyConfig Policy_Developer = new PolicyConfig
      {
         Name = PolicyName_Developer,
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_PolicyConfigResource), "Developer"),
         RequiredClaim = new PolicyClaimConfig
         {
            ClaimType = Identity_JwtClaimTypes.Role,
            AllowedValues = new List<string>
            {
               RoleDeveloper.Name,
               RoleSystemAdmin.Name,
            },
         },
      };

      public static PolicyConfig Policy_TenantMigrationAdmin = new PolicyConfig
      {
         Name = PolicyName_TenantMigrationAdmin,
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_PolicyConfigResource), "TenantMigrationAdmin"),
         RequiredClaim = new PolicyClaimConfig
         {
            ClaimType = Identity_JwtClaimTypes.Role,
            AllowedValues = new List<string>
            {
               RoleTenantMigrationAdmin.Name,
               RoleSystemAdmin.Name,
            },
         },
      };

      /// <summary>
      /// This policy fills RequiredClaims with a one-element list instead of setting RequiredClaim.
      /// The single entry allows "Base EmailQueueManage" or "Base SystemAdmin" in the role claim.
      /// </summary>
      public static PolicyConfig Policy_EmailQueueManage = new PolicyConfig
      {
         Name = PolicyName_EmailQueueManage,
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_PolicyConfigResource), "EmailQueueManage"),
         RequiredClaims = new List<PolicyClaimConfig>
         {
            new PolicyClaimConfig
            {
               ClaimType = Identity_JwtClaimTypes.Role,
               AllowedValues = new List<string>()
               {
                  RoleEmailQueueManage.Name,
                  RoleSystemAdmin.Name,
               },
            },
         },
      };

      public static PolicyConfig Policy_BackgroundJobsManage = new PolicyConfig
      {
         Name = PolicyName_BackgroundJobsManage,
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_PolicyConfigResource), "BackgroundJobsManage"),
         RequiredClaim = new PolicyClaimConfig
         {
            ClaimType = Identity_JwtClaimTypes.Role,
            AllowedValues = new List<string>
            {
               RoleBackgroundJobsManage.Name,
               RoleSystemAdmin.Name,
            },
         },
      };

      public static PolicyConfig Policy_Journal = new PolicyConfig
      {
         Name = PolicyName_Journal,
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(_PolicyConfigResource), "Journal"),
         RequiredClaim = new PolicyClaimConfig
         {
            ClaimType = Identity_JwtClaimTypes.Role,
            AllowedValues = new List<string>
            {
               RoleJournal.Name,
               RoleSystemAdmin.Name,
            },
         },
      };

      /// <summary>
      /// Returns a new list of the eleven shared policy objects in declaration order. Each policy
      /// name is one of the PolicyName_* constants above.
      /// </summary>
      public static List<PolicyConfig> GetAllPolicies()
      {
         return new List<PolicyConfig>
         {
            Policy_SystemAdmin,
            Policy_GraphiQL,
            Policy_SystemConfiguration,
            Policy_GdprSpecification,
            Policy_ApiBasicAuthTenantClient,
            Policy_Impersonate,
            Policy_Developer,
            Policy_TenantMigrationAdmin,
            Policy_EmailQueueManage,
            Policy_BackgroundJobsManage,
            Policy_Journal,
         };
      }
      #endregion
      
      #region Components

      /// <summary>
      /// The only component of this module. Its id passes the literal "Component" to GetId as the
      /// entity kind, and its Name matches the ComponentConfig.Name set on every role. SortOrder is
      /// 1 and ComponentType is Core.
      /// </summary>
      public static ComponentConfig Component_BaseCore = new ComponentConfig
      {
         ComponentId = ConfigIdHelper.GetId(CustomerId, ModuleName, "Component", ComponentName_BaseCore),
         Name = ComponentName_BaseCore,
         Description = EmbeddedResourceHelper.GetStringContentFromEmbeddedMarkdownFile(typeof(ComponentConfigResource), ComponentName_BaseCore),
         SortOrder = 1,
         ComponentType = ComponentType.Core,
         ModuleName = ModuleName,
      };
      #endregion

      /// <summary>
      /// Returns a fresh list whose single entry is Component_BaseCore.
      /// </summary>
      public static List<ComponentConfig> GetAllComponents()
      {
         return new List<ComponentConfig>()
         {
            Component_BaseCore
         };
      }

      /// <summary>
      /// Returns an empty list, so GetApplication passes no default activity-role links for this
      /// module.
      /// </summary>
      public static List<ActivityRolesConfig> GetAllDefaultActivityRoles()
      {
         var activityDefaultRoles = new List<ActivityRolesConfig>();
         return activityDefaultRoles;
      }
   }

   /// <summary>
   /// Holds the claim type string that every policy in this module checks.
   /// </summary>
   public class Identity_JwtClaimTypes
   {
      /// <summary>
      /// Name of the claim whose values the policies compare with role display names such as "Base
      /// Journal".
      /// </summary>
      public const string Role = "role";
   }
}
