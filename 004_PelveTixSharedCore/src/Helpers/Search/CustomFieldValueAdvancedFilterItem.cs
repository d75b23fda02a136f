using System;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Helpers.Search
{
    /// <summary>
    /// A custom field value flattened for indexing. Only the nullable slot that matches DataType is
    /// expected to hold a value.
    /// </summary>
    public class CustomFieldValueAdvancedFilterItem
    {
        public string CustomFieldId { get; set; }
        public CustomFieldDataType DataType { get; set; }

        public string StringValue { get; set; }
        public decimal? DecimalValue { get; set; }
        public int? IntValue { get; set; }
        public bool? BoolValue { get; set; }
        public DateTime? DateTimeValue { get; set; }
        /// <summary>
        /// Time values are kept as a string instead of a TimeSpan.
        /// </summary>
        public string TimeSpanValue { get; set; }

        public string CustomFieldEntityId { get; set; }
        public string EntityId { get; set; }
    }
}
