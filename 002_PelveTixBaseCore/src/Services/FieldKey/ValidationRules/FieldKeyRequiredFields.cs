/*
 * Checks that a field key model and its tenant id carry every required value. It adds one message
 * per missing item instead of stopping at the first. Null and empty strings count as missing,
 * while whitespace-only strings pass, and a FieldKeyType of Unknown counts as unset. For example,
 * an empty name together with an Unknown type adds two messages.
 */
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.FieldKey;
using PelveTix.Shared.Core.Types;
using System.Collections.Generic;

namespace PelveTix.Base.Core.Services.FieldKey.ValidationRules
{
    public class FieldKeyRequiredFields : IValidationRule
    {
        private readonly FieldKeyBaseModel _data;
        private readonly string _tenantId;

        public FieldKeyRequiredFields(FieldKeyBaseModel data, string tenantId)
        {
            _data = data;
            _tenantId = tenantId;
        }

        /// <summary>
        /// Only appends to foundErrors and never clears it, so messages already in the collection
        /// remain.
        /// </summary>
        public void Run(ICollection<string> foundErrors)
        {
            if (string.IsNullOrEmpty(_tenantId))
            {
                foundErrors.Add("TenantId is empty!");
            }

            if (string.IsNullOrEmpty(_data.FieldKeyId))
            {
                foundErrors.Add("Primary key is missing.");
            }

            if (string.IsNullOrEmpty(_data.FieldKeyName))
            {
                foundErrors.Add("FieldKeyName is missing");
            }

            if (string.IsNullOrEmpty(_data.EntitySourceName))
            {
                foundErrors.Add("EntitySourceName is missing");
            }

            if (_data.FieldKeyType == FieldKeyType.Unknown)
            {
                foundErrors.Add("FieldKeyType is Unknown");
            }

        }

    }
}
