/*
 * Describes a kind of setting target: a name and sort order, and for each of EntityId and
 * EntityId2 whether it is required and how it is labelled.
 */
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Core.Data.Entities.Setting
{
    public class SettingEntityDataType
    {
        [Key]
        public string SettingEntityDataTypeId { get; set; }
        public string Name { get; set; }
        public double SortOrder { get; set; }
        public bool EntityIdIsRequired { get; set; }
        public string EntityIdUsageName { get; set; }
        public bool EntityId2IsRequired { get; set; }
        public string EntityId2UsageName { get; set; }
    }
}
