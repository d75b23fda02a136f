/*
 * Adds and removes AuthSyncCustomField rows keyed by CustomFieldId. Add checks both fields and
 * throws one CustomValidationException listing every missing one. Delete removes the row outright
 * through storage rather than stamping a deletion time, and returns whether a row was found.
 */
using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Base.Core.Models;
using PelveTix.Base.Core.Definitions;
using Microsoft.EntityFrameworkCore;

namespace PelveTix.Base.Core.Services
{
    public class AuthSyncCustomFieldService
    {
        private readonly IStorage _storage;

        public AuthSyncCustomFieldService(IStorage storage)
        {
            _storage = storage;
        }

        public bool Delete(string customFieldId)
        {
            // Only the first row with this id is removed; any others with the same id remain.
            var customField = _storage
                .AuthSyncCustomFields
                .FirstOrDefault(x => x.CustomFieldId == customFieldId);

            if (customField == null)
            {
                return false;
            }

            _storage.Delete(customField);
            _storage.SaveChanges();

            return true;
        }

        public void Add(AddAuthSyncCustomFieldModel model)
        {
            var foundErrors = ValidateAdd(model);

            if (foundErrors.Any())
            {
                throw new CustomValidationException("Add - Validation is invalid", foundErrors);
            }

            // No check for an existing CustomFieldId is made here, so the storage and database
            // rules decide whether a duplicate is rejected or stored.
            var customField = new AuthSyncCustomField()
            {
                CustomFieldId = model.CustomFieldId,
                Description = model.Description
            };

            _storage.Add(customField);
            _storage.SaveChanges();
        }

        private List<string> ValidateAdd(AddAuthSyncCustomFieldModel model)
        {
            var foundErrors = new List<string>();

            if (string.IsNullOrEmpty(model.CustomFieldId))
                foundErrors.Add(ErrorKeys.AuthSyncCustomFieldIdRequired);

            if (string.IsNullOrEmpty(model.Description))
                foundErrors.Add(ErrorKeys.AuthSyncCustomFieldDescriptionRequired);

            return foundErrors;
        }
    }
}
