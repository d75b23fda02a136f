/*
 * Defines a tenant-scoped custom field. Each field belongs to one CustomFieldEntity through
 * CustomFieldEntityId and owns the CustomFieldValue rows that hold its data for each entity. The
 * JSON string properties keep options and settings as raw text, so this class does not check their
 * shape.
 */
using PelveTix.Auth.Contract.Types;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Shared.Core.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Base.Entities
{
    public class CustomField : BaseEntity
    {
        /// <summary>
        /// Both timestamps read the clock separately, so ModifiedUtc may be a tick later than
        /// CreatedUtc.
        /// </summary>
        public CustomField(string tenantId): base(tenantId)
        {
            CreatedUtc = DateTime.UtcNow;
            ModifiedUtc = DateTime.UtcNow;
        }
        [Key]
        public string CustomFieldId { get; set; }

        [ForeignKey(nameof(CustomFieldEntity))]
        public string CustomFieldEntityId { get; set; }
        public virtual CustomFieldEntity CustomFieldEntity { get; set; }
        public CustomFieldDataType DataType { get; set; }
        public string Title { get; set; }
        public string TabName { get; set; }
        public bool FieldNeedToBeAnonymized { get; set; }
        public bool Encrypted { get; set; }
        public CustomFieldType FieldType { get; set; }
        /// <summary>
        /// Options and their values are kept as two separate JSON strings.
        /// </summary>
        public string OptionFieldsJson { get; set; }
        public string OptionValuesJson { get; set; }
        public bool ReadOnly { get; set; }
        /// <summary>
        /// The field's additional settings (AuthCustomFieldAdditionalSettings) as JSON.
        /// </summary>
        public string AdditionalSettingsJson { get; set; }
        public virtual ICollection<CustomFieldValue> CustomFieldValues { get; set; }
    }
}
