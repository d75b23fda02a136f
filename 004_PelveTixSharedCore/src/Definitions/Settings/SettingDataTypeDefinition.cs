/*
 * Three ISettingDataType implementations each pick, from the candidate values stored for a
 * setting, the one that applies in a context: default, tenant or user. Each constructor fixes its
 * Id, Name, SortOrder (1, 2, 3) and which entity id it needs, and Match returns one
 * SettingEntityContextValue or null. The default type matches only when there is exactly one
 * candidate and it is flagged IsDefault. The tenant and user types return the first candidate
 * whose EntityId equals the TenantId or UserId from the param.
 */
using System.Collections.Generic;
using System.Linq;
using PelveTix.Shared.Core.Models.Settings;

namespace PelveTix.Shared.Core.Definitions.Settings;

public class SettingDataTypeDefinition
{
    /// <summary>
    /// These usage names go into EntityIdUsageName to tell which id EntityId holds for the tenant
    /// and user types.
    /// </summary>
    public const string EntityIdUsageName_UserId = "UserId";
    public const string EntityIdUsageName_TenantId = "TenantId";
    
    public class SettingDefaultDataType : ISettingDataType
    {
        /// <summary>
        /// The DataTypeId constants let callers compare against a type without building an
        /// instance.
        /// </summary>
        public const string DataTypeId = "SDT_DEFAULT";

        public SettingDefaultDataType()
        {
            Id = DataTypeId;
            Name = "DefaultSetting";
            SortOrder = 1;

            EntityIdIsRequired = false;
            EntityIdUsageName = null;
            EntityId2IsRequired = false;
            EntityId2UsageName = null;
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public double SortOrder { get; set; }
        public bool EntityIdIsRequired { get; set; }
        public string EntityIdUsageName { get; set; }
        public bool EntityId2IsRequired { get; set; }
        public string EntityId2UsageName { get; set; }

        public SettingEntityContextValue Match(SettingDataTypeValidateParam param,
            IEnumerable<SettingEntityContextValue> settingValues)
        {
            // Count() enumerates the sequence and First() enumerates it again. One value with
            // IsDefault false gives null, and two values give null even if one of them is the
            // default.
            if (settingValues != null && settingValues.Count() == 1)
            {
                var defaultValue = settingValues.First();
                if (defaultValue.IsDefault)
                {
                    return defaultValue;
                }
            }

            return null;
        }
    }
    
    public class SettingTenantDataType : ISettingDataType
    {
        public const string DataTypeId = "SDT_TENANT";

        public SettingTenantDataType()
        {
            Id = DataTypeId;
            Name = "TenantSetting";
            SortOrder = 2;

            EntityIdIsRequired = true;
            EntityIdUsageName = EntityIdUsageName_TenantId;
            EntityId2IsRequired = false;
            EntityId2UsageName = null;
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public double SortOrder { get; set; }
        public bool EntityIdIsRequired { get; set; }
        public string EntityIdUsageName { get; set; }
        public bool EntityId2IsRequired { get; set; }
        public string EntityId2UsageName { get; set; }

        public SettingEntityContextValue Match(SettingDataTypeValidateParam param,
            IEnumerable<SettingEntityContextValue> settingValues)
        {
            // param must not be null. An empty TenantId returns null without scanning. The ==
            // comparison is ordinal and case-sensitive: with candidates "t1" and "t2", TenantId
            // "t2" returns the second and "T2" returns null. When EntityIds repeat, the first in
            // sequence order wins.
            if (!string.IsNullOrEmpty(param.TenantId) && settingValues != null && settingValues.Count() > 0)
            {
                var resultTenant = settingValues.FirstOrDefault(x => x.EntityId == param.TenantId);
                return resultTenant;
            }

            return null;
        }
    }
    
    public class SettingUserDataType : ISettingDataType
    {
        public const string DataTypeId = "SDT_USER";

        public SettingUserDataType()
        {
            Id = DataTypeId;
            Name = "UserSetting";
            SortOrder = 3;

            EntityIdIsRequired = true;
            EntityIdUsageName = EntityIdUsageName_UserId;
            EntityId2IsRequired = false;
            EntityId2UsageName = null;
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public double SortOrder { get; set; }
        public bool EntityIdIsRequired { get; set; }
        public string EntityIdUsageName { get; set; }
        public bool EntityId2IsRequired { get; set; }
        public string EntityId2UsageName { get; set; }

        public SettingEntityContextValue Match(SettingDataTypeValidateParam param,
            IEnumerable<SettingEntityContextValue> settingValues)
        {
            // Follows the same rules as tenant matching, keyed on UserId instead.
            if (!string.IsNullOrEmpty(param.UserId) && settingValues != null && settingValues.Count() > 0)
            {
                var resultUser = settingValues.FirstOrDefault(x => x.EntityId == param.UserId);
                return resultUser;
            }

            return null;
        }
    }
}
