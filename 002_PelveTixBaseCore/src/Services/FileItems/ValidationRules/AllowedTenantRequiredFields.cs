/*
 * Checks that an allowed-tenant model has a description. If it is null or empty, the
 * AllowedTenantDescriptionRequired key is added to the caller's error collection. Both the add and
 * edit validators use this rule through IAllowedTenantValidationModel.
 */
using System.Collections.Generic;
using PelveTix.Base.Core.Definitions;
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.AllowedTenant;

namespace PelveTix.Base.Core.Services.FileItems.ValidationRules
{
    public class AllowedTenantRequiredFields : IValidationRule
    {
        private readonly IAllowedTenantValidationModel _data;

        public AllowedTenantRequiredFields(IAllowedTenantValidationModel data)
        {
            _data = data;
        }

        public void Run(ICollection<string> foundErrors)
        {
            if (string.IsNullOrEmpty(_data.Description))
                foundErrors.Add(ErrorKeys.AllowedTenantDescriptionRequired);
        }
    }
}
