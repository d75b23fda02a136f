/*
 * Registers one startup configuration step by name and module, with a double sort order, a
 * sortable type, a start mode and a sort-order kind; NameSpace and SubType are optional.
 */
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Types;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Core.Data.Entities
{
    public class RegisteredStartupConfigureItem: ChangeEntity
    {
        [Key]
        public string RegisteredStartupConfigureItemId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Because SortOrder is a double, a step can be placed between 1 and 2 as 1.5.
        /// </summary>
        public double SortOrder { get; set; }
        public string ModuleName { get; set; }
        public string Description { get; set; }
        public ConfigSortableType ConfigSortableType { get; set; }
        public ConfigStartModeType StartMode { get; set; }
        public string? NameSpace { get; set; }
        public int? SubType { get; set; }
        public ConfigSortableOrder ConfigSortableOrder { get; set; }
    }
}
