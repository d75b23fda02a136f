/*
 * Names a kind of entity that custom fields can attach to; CustomFields lists each CustomField
 * whose CustomFieldEntityId points here.
 */
using PelveTix.Base.Core.Data.Base.Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Core.Data.Entities
{
    public class CustomFieldEntity
    {
        [Key]
        public string CustomFieldEntityId { get; set; }
        public string Name { get; set; }
        public virtual ICollection<CustomField> CustomFields { get; set; }
    }
}
