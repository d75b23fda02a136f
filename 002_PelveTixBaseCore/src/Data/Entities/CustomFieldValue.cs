/*
 * Stores one custom field's value for one entity. CustomFieldId picks the field and EntityId the
 * owner, and there is one nullable column for each kind of data.
 */
using PelveTix.Auth.Contract.Types;
using PelveTix.Base.Core.Data.Base.Entities;
using PelveTix.Shared.Core.Data;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities
{
    public class CustomFieldValue : BaseEntity
    {
        /// <summary>
        /// CreatedUtc and ModifiedUtc come from the base class, and each reads the clock
        /// separately.
        /// </summary>
        public CustomFieldValue(string tenantId) : base(tenantId)
        {
            CreatedUtc = DateTime.UtcNow;
            ModifiedUtc = DateTime.UtcNow;
        }
        [Key]
        public string CustomFieldValueId { get; set; }

        [ForeignKey(nameof(CustomField))]
        public string CustomFieldId { get; set; }
        public virtual CustomField CustomField { get; set; }

        public string EntityId { get; set; }
        public CustomFieldDataType DataType { get; set; }

        public string? StringValue { get; set; }
        public decimal? DecimalValue { get; set; }
        public int? IntValue { get; set; }
        public bool? BoolValue { get; set; }
        public DateTime? DateTimeValue { get; set; }
        public TimeSpan? TimeSpanValue { get; set; }
        /// <summary>
        /// This Encrypted flag is set per value, apart from the flag of the same name on
        /// CustomField.
        /// </summary>
        public bool Encrypted { get; set; }
    }
}
