/*
 * Stores one setting value as JSON text for a SettingEntityDefinition, scoped by a
 * SettingEntityDataType and up to two entity ids.
 */
using PelveTix.Shared.Core.Data;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities.Setting
{
    public class SettingEntityValue: ChangeEntity
    {
        [Key]
        public string SettingEntityValueId { get; set; }

        [ForeignKey(nameof(SettingEntityDefinitionId))]
        public string SettingEntityDefinitionId { get; set; }
        public virtual SettingEntityDefinition SettingEntityDefinition { get; set; }

        [ForeignKey(nameof(SettingEntityDataType))]
        public string SettingEntityDataTypeId { get; set; }
        public virtual SettingEntityDataType SettingEntityDataType { get; set; }
        /// <summary>
        /// The flags on SettingEntityDataType say whether EntityId and EntityId2 must be set; this
        /// class does not enforce them.
        /// </summary>
        public string EntityId { get; set; }
        public string EntityId2 { get; set; }
        public string JsonData  { get; set; }
    }
}
