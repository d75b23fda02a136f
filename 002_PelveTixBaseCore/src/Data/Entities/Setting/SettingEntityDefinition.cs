using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Definitions;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Core.Data.Entities.Setting
{
    /// <summary>
    /// Declares one setting; the type named by AssemblyQualifiedName gives the shape of its JSON
    /// values.
    /// </summary>
    public class SettingEntityDefinition: ChangeEntity
    {
        [Key]
        public string SettingEntityDefinitionId { get; set; }
        public string SettingName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Renaming or moving the type breaks this reference.
        /// </summary>
        public string AssemblyQualifiedName { get; set; }
        /// <summary>
        /// How the values are read and edited: instances of the type, plain text, JSON text or
        /// merged translations.
        /// </summary>
        public SharedSettingDataType DataType { get; set; }
        public string ExampleJsonData { get; set; }
        public string CategoryName { get; set; }
        public string SubCategoryName { get; set; }
        public string ModuleName { get; set; }
        public virtual ICollection<SettingEntityValue> SettingEntityValues { get; set; }
    }
}
