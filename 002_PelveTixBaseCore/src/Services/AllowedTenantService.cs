/*
 * Maintains the list of allowed tenants in IStorage. Add checks that both the tenant id and the
 * description are present, throws CustomValidationException with every failing key, and otherwise
 * stores and saves a new AllowedTenant. Delete removes the row outright rather than soft-deleting
 * it, and reports whether one was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Models;
using PelveTix.Shared.Core.Helpers.Validation;

namespace PelveTix.Base.Core.Services
{
    public class AllowedTenantService
    {
        private readonly IStorage _storage;

        public AllowedTenantService(IStorage storage)
        {
            this._storage = storage;
        }

        public bool Delete(string tenantId)
        {
            // Each call removes only the first row whose TenantId matches.
            AllowedTenant tenant = _storage.AllowedTenants.
                FirstOrDefault(x => x.TenantId == tenantId);

            if(tenant == null)
            {
                // A missing tenant returns false rather than throwing, unlike Add, which throws on
                // invalid input.
                return false;
            }

            this._storage.Delete<AllowedTenant>(tenant);
            this._storage.SaveChanges();

            return true;
        }

        /// <summary>
        /// Add does not look for an existing row with the same TenantId before storing.
        /// </summary>
        public void Add(AddAllowedTenantModel model)
        {
            List<string> validationErrors = ValidateAdd(model);
            if (validationErrors.Any())
            {
                throw new CustomValidationException("Add - Validation is invalid", validationErrors);
            }

            AllowedTenant allowedTenant = new AllowedTenant
            {
                TenantId = model.TenantId,
                Description = model.Description
            };

            this._storage.Add(allowedTenant);

            this._storage.SaveChanges();
        }

        private List<string> ValidateAdd(AddAllowedTenantModel model)
        {
            List<string> errors = new List<string>();

            if(String.IsNullOrEmpty(model.TenantId))
            {
                errors.Add(ErrorKeys.AllowedTenantIdRequired);
            }

            if(String.IsNullOrEmpty(model.Description))
            {
                errors.Add(ErrorKeys.AllowedTenantDescriptionRequired);
            }

            return errors;
        }
    }
}
