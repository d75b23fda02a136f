/*
 * Adds and soft-deletes API basic-auth tenant client records in storage. Add collects every
 * validation error first and throws one CustomValidationException holding them all, so nothing is
 * stored unless all required fields are present. Timestamps come from the injected date-time
 * provider, converted to UTC.
 */
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Models;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Helpers.Validation;

namespace PelveTix.Base.Core.Services
{
    public class ApiBasicAuthTenantClientService
    {
        private readonly IStorage _storage;
        private readonly IDateTimeProvider _dateTimeProvider;

        public ApiBasicAuthTenantClientService(IStorage storage, IDateTimeProvider dateTimeProvider)
        {
            _storage = storage;
            _dateTimeProvider = dateTimeProvider;
        }

        public void Add(ApiBasicAuthTenantClientModel model)
        {
            var foundErrors = ValidateAdd(model);

            if (foundErrors.Any())
            {
                throw new CustomValidationException("Add - Validation is invalid", foundErrors);
            }

            // The tenant id goes through the constructor; the other values are copied from the
            // model as given.
            var apiBasicAuthTenantClient = new ApiBasicAuthTenantClient(model.TenantId)
            {
                Name = model.Name,
                Username = model.Username,
                Password = model.Password,
                ClientId = model.ClientId,
                EntityId = model.EntityId,
                EntityName = model.EntityName,
                CreatedUtc = _dateTimeProvider.Now().ToUniversalTime(),
                ModifiedUtc = _dateTimeProvider.Now().ToUniversalTime(),
            };

            _storage.Add(apiBasicAuthTenantClient);
            _storage.SaveChanges();
        }

        /// <summary>
        /// Finds the row by numeric id alone, with no tenant or DeletedUtc filter. Deleting an
        /// already-deleted row therefore re-stamps it and still returns true; false means no row
        /// has that id.
        /// </summary>
        public bool Delete(int id)
        {
            var entity = _storage.ApiBasicAuthTenantClients.FirstOrDefault(x => x.Id == id);

            if (entity != null)
            {
                entity.DeletedUtc = _dateTimeProvider.Now().ToUniversalTime();
                entity.ModifiedUtc = _dateTimeProvider.Now().ToUniversalTime();
                _storage.SaveChanges();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only name, username, password and tenant id are required; ClientId, EntityId and
        /// EntityName may be empty.
        /// </summary>
        private List<string> ValidateAdd(ApiBasicAuthTenantClientModel model)
        {
            var foundErrors = new List<string>();

            if (string.IsNullOrEmpty(model.Name))
            {
                foundErrors.Add(ErrorKeys.ApiBasicAuthTenantClientsNameRequired);
            }

            if (string.IsNullOrEmpty(model.Username))
            {
                foundErrors.Add(ErrorKeys.ApiBasicAuthTenantClientsUsernameRequired);
            }

            if (string.IsNullOrEmpty(model.Password))
            {
                foundErrors.Add(ErrorKeys.ApiBasicAuthTenantClientsPasswordRequired);
            }

            if (string.IsNullOrEmpty(model.TenantId))
            {
                foundErrors.Add(ErrorKeys.ApiBasicAuthTenantClientsTenantIdRequired);
            }

            return foundErrors;
        }
    }
}
