/*
 * The tenant config definition for the base module. GetTenant builds a TenantConfig from the
 * static tenant id and name, attaches one custom field and one group, and sets a fixed application
 * name. The field and the group are created anew on each call, with ids built by
 * ConfigIdHelper.GetId from a prefix, the module Auth, an entity type and a suffix. GetName
 * reports the class name by reflection, and GetSortOrder returns 1.
 */
using System.Collections.Generic;
using System.Reflection;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.ConfigEntities.CustomFields;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Definitions.TenantConfigs;

namespace PelveTix.Shared.Core.Definitions;

public class SharedVPTenantConfigDefinition : INetCoreTenantConfigDefinition
{
    /// <summary>
    /// Read once from the FenteVia tenant definition when the type is first used, and shared by all
    /// tenant config calls.
    /// </summary>
    public static string TenantId = TenantDefinitions.GetFenteViaTenant().TenantId;
    /// <summary>
    /// GetFenteViaTenant is called a second time here for the name. Both fields are static and
    /// settable, so a change affects every later GetTenant call.
    /// </summary>
    public static string TenantName = TenantDefinitions.GetFenteViaTenant().Name;
    public static string TenantPrefix = "VP"; // id completion start in config json
    public const string ModuleName = "Base"; // Modul name for config json

    public string GetName()
    {
        // DeclaringType gives this class even when the method is called through a subclass
        // instance.
        return MethodBase.GetCurrentMethod().DeclaringType.Name;
    }
    
    public string GetModuleName()
    {
        return ModuleName;
    }

    public double GetSortOrder()
    {
        return 1;
    }

    public TenantConfig GetTenant()
    {
        return new TenantConfig
        {
            TenantId = TenantId,
            Name = TenantName,
            CustomFields = GetAllCustomFields(),
            Groups = GetAllGroups(),
            ApplicationName = "Base Application"
        };
    }

    public static CustomFieldConfig GetTimeReportCustomField()
    {
        // Unlike the group id, this id uses AuthCustomerId as its prefix instead of TenantPrefix,
        // and it is owned by the static TenantId.
        return new CustomFieldConfig(TenantId)
        {
            CustomFieldId = ConfigIdHelper.GetId("AuthCustomerId", "Auth", ConfigEntityType.Customer, "VPUser00001"),
            CustomFieldEntityId = AuthDefinitions.GetCustomFieldUserDefinitionId(),
            Title = "Time Report Identifier",
            TabName = "TimeReport",
            DataType = CustomFieldDataConfigType.Text,
            FieldNeedToBeAnonymized = false
        };
    }

    public static List<CustomFieldConfig> GetAllCustomFields()
    {
        return new List<CustomFieldConfig>
        {
            GetTimeReportCustomField()
        };
    }

    public static GroupConfig GetVPTestGroup()
    {
        // The id is built from TenantPrefix, so changing that static field changes the group id on
        // the next call.
        return new GroupConfig()
        {
            GroupId = ConfigIdHelper.GetId(TenantPrefix, "Auth", ConfigEntityType.Group, "VP00001"),
            Name = "Void Test Group",
        };
    }

    public static List<GroupConfig> GetAllGroups()
    {
        return new List<GroupConfig>
        {
            GetVPTestGroup()
        };
    }
}
