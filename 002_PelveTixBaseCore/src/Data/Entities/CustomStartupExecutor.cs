/*
 * Defines named startup executors. Each executor owns an ordered list of startup class names and a
 * set of connections that bind it to entities by EntityId and ConfigSortableType. Items and
 * connections both point back to the executor by CustomStartupExecutorId.
 */
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Helpers;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities
{
    public class CustomStartupExecutor : ChangeEntity
    {
        /// <summary>
        /// Nothing marks this string key as database-generated, unlike the int identity keys of the
        /// two child classes.
        /// </summary>
        [Key]
        public string CustomStartupExecutorId { get; set; }

        public string Name { get; set; }
        public string Description { get; set; }
        public ConfigSortableType ConfigSortableType { get; set; }
        public virtual ICollection<CustomStartupExecutorItem> CustomStartupExecutorItems { get; set; }
        public virtual ICollection<CustomStartupExecutorEntityConnection> CustomStartupExecutorEntityConnections { get; set; }
    }

    public class CustomStartupExecutorItem : ChangeEntity
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int CustomStartupExecutorItemId { get; set; }

        [ForeignKey(nameof(CustomStartupExecutor))]
        public string CustomStartupExecutorId { get; set; }
        public virtual CustomStartupExecutor CustomStartupExecutor { get; set; }

        public string StartupClassName { get; set; }
        /// <summary>
        /// Because SortOrder is a double, an item can go between 1 and 2 as 1.5 without renumbering
        /// the others.
        /// </summary>
        public double SortOrder { get; set; }
    }
    public class CustomStartupExecutorEntityConnection
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int CustomStartupExecutorEntityConnectionId { get; set; }
        /// <summary>
        /// EntityId is a plain string with no foreign key here.
        /// </summary>
        public string EntityId { get; set; }

        public ConfigSortableType ConfigSortableType { get; set; }

        [ForeignKey(nameof(CustomStartupExecutor))]
        public string CustomStartupExecutorId { get; set; }
        public virtual CustomStartupExecutor CustomStartupExecutor { get; set; }

    }
}
