/*
 * Describes a setting data type by id, name and sort order, and says whether one or two entity ids
 * are required and what each is called. Match picks, from the candidate values, the setting value
 * that fits the given validation parameter.
 */
using System.Collections.Generic;
using PelveTix.Shared.Core.Models.Settings;


namespace PelveTix.Shared.Core.Definitions.Settings
{
    public interface ISettingDataType
    {
        string Id { get; set; }
        string Name { get; set; }
        double SortOrder { get; set; }
        bool EntityIdIsRequired { get; set; }
        string EntityIdUsageName { get; set; }
        bool EntityId2IsRequired { get; set; }
        string EntityId2UsageName { get; set; }

        SettingEntityContextValue Match(SettingDataTypeValidateParam param, IEnumerable<SettingEntityContextValue> settingValues);
    }
}
