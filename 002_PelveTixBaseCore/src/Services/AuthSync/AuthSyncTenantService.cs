/*
 * Keeps a local store of tenants in step with tenant data passed between applications. Tenants can
 * be inserted once by id (AddMinimum), inserted or overwritten (AddOrUpdate), read singly or in
 * bulk, and soft- or hard-deleted, all through the injected IStorage. Both write paths validate
 * their input first and throw CustomValidationException with the collected error keys. When a
 * caller passes its own storage, they leave SaveChanges to that caller so the write can join a
 * larger batch. Results are flat TenantSyncModel copies made by CreateSyncModel.
 */
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Base.Core.Definitions;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models.AuthSync;
using PelveTix.Shared.Core.Services.AuthSync;

namespace PelveTix.Base.Core.Services.AuthSync
{
    public class AuthSyncTenantService : IAuthSyncTenantService
    {    
        private readonly IStorage _storage;
        private readonly IDateTimeProvider _dateTimeProvider;

        public AuthSyncTenantService(IStorage storage, IDateTimeProvider dateTimeProvider)
        {
            _storage = storage;
            _dateTimeProvider = dateTimeProvider;
        }

        /// <summary>
        /// Add new tenant - to use on the Client side 
        /// </summary>
        /// <param name="model"></param>
        public TenantSyncModel AddMinimum(TenantMinimumSaveParams model)
        {
            // Null storage makes the overload write through _storage and save immediately.
            return AddMinimum(model, null);
        }

        /// <summary>
        /// Add or update tenant - to use on the Client side
        /// </summary>
        /// <param name="model"></param>
        public TenantSyncModel AddOrUpdate(TenantAddUpdateSaveParams model)
        {
            // As with AddMinimum, null storage means the change is committed before returning.
            return AddOrUpdate(model, null);
        }

        /// <summary>
        /// Get tenant by Id
        /// </summary>
        /// <param name="id"></param>
        public TenantSyncModel GetById(string id)
        {
            var tenantDb = _storage.AuthTenants.FirstOrDefault(x => x.TenantId == id);
            if (tenantDb != null)
            {
                return CreateSyncModel(tenantDb);
            }

            return null;
        }

        /// <summary>
        /// Get all tenants
        /// </summary>
        public IEnumerable<TenantSyncModel> GetAll()
        {
            var ret = new List<TenantSyncModel>();
            // No DeletedUtc filter is applied, so soft-deleted tenants appear in the result
            // alongside active ones.
            foreach (var tenantDb in _storage.AuthTenants.ToList())
            {
                ret.Add(CreateSyncModel(tenantDb));
            }

            return ret;
        }

        /// <summary>
        /// Delete tenant by Id
        /// </summary>
        /// <param name="tenantId"></param>
        /// <param name="softDelete"></param>
        /// <returns></returns>
        public bool Delete(string tenantId, bool softDelete = true)
        {
            // Soft delete stamps DeletedUtc and keeps the row, and hard delete removes it; both
            // save at once. When no tenant has this id, nothing is saved and false is returned.
            var tenantDb = _storage.AuthTenants.FirstOrDefault(x => x.TenantId == tenantId);
            if (tenantDb != null)
            {
                if (softDelete)
                {
                    tenantDb.DeletedUtc = _dateTimeProvider.Now();
                }
                else
                {
                    _storage.Delete(tenantDb);
                } 

                _storage.SaveChanges();
                return true;
            }

            return false;
        }

        #region Private Methods

        /// <summary>
        /// Add new tenant - to use on the Client side
        /// </summary>
        /// <param name="model"></param>
        /// <param name="storage"></param>
        public TenantSyncModel AddMinimum(TenantMinimumSaveParams model, IStorage storage = null)
        {
            // A supplied storage means the caller commits; null falls back to _storage, which is
            // saved below.
            var storageLocal = storage ?? _storage;
            var failures = ValidateMinimum(model);
            if (failures.Any())
            {
                throw new CustomValidationException("Add - Validation is invalid", failures);
            }

            // Insert-only: an existing tenant is returned unchanged even if the model's Name
            // differs. A new one gets CreatedUtc from the clock, but ModifiedUtc is copied from
            // the model rather than the clock.
            var tenantDb = storageLocal.AuthTenants.FirstOrDefault(x => x.TenantId == model.TenantId);
            if (tenantDb == null)
            {
                tenantDb = storageLocal.Add(new AuthTenant()
                {
                    TenantId = model.TenantId,
                    Name = model.Name,
                    CreatedUtc = _dateTimeProvider.Now(),
                    ModifiedUtc = model.ModifiedUtc
                });
            }

            if (storage == null)
            {
                storageLocal.SaveChanges();
            }

            return CreateSyncModel(tenantDb);
        }

        /// <summary>
        /// Add or update tenant - to use on the Client side
        /// </summary>
        /// <param name="model"></param>
        /// <param name="storage"></param>
        public TenantSyncModel AddOrUpdate(TenantAddUpdateSaveParams model, IStorage storage = null)
        {
            var storageLocal = storage ?? _storage;
            var failures = Validate(model);
            if (failures.Any())
            {
                throw new CustomValidationException("Add - Validation is invalid", failures);
            }

            // Upsert by TenantId: a new tenant takes CreatedUtc from the clock and its other
            // timestamps from the model. An existing tenant keeps its CreatedUtc and has Name,
            // ModifiedUtc and DeletedUtc overwritten.
            var tenantDb = storageLocal.AuthTenants.FirstOrDefault(x => x.TenantId == model.TenantId);
            if (tenantDb == null)
            {
                tenantDb = storageLocal.Add(new AuthTenant()
                {
                    TenantId = model.TenantId,
                    Name = model.Name,
                    CreatedUtc = _dateTimeProvider.Now(),
                    ModifiedUtc = model.ModifiedUtc,
                    DeletedUtc = model.DeletedUtc
                });
            }
            else
            {
                tenantDb.Name = model.Name;
                tenantDb.ModifiedUtc = model.ModifiedUtc;
                // DeletedUtc is assigned whatever the model holds, so a model with no deletion
                // time restores a soft-deleted tenant and one with a deletion time soft-deletes
                // it.
                tenantDb.DeletedUtc = model.DeletedUtc;
            }

            if (storage == null)
            {
                storageLocal.SaveChanges();
            }
        
            return  CreateSyncModel(tenantDb);;
        }
                   
        private List<string> ValidateMinimum(TenantMinimumSaveParams model)
        {
            var failures = new List<string>();
            // A null model returns one key at once; otherwise a missing TenantId and a missing
            // Name each add a key, so a model with both empty reports two failures together.
            if (model == null)
            {
                failures.Add(ErrorKeys.AuthTenantObjectNull);
                return failures;
            }

            if (string.IsNullOrEmpty(model.TenantId))
            {
                failures.Add(ErrorKeys.AuthTenantIdRequired);
            }

            if (string.IsNullOrEmpty(model.Name))
            {
                failures.Add(ErrorKeys.AuthTenantNameRequired);
            }

            return failures;
        }

        /// <summary>
        /// Checks the same fields as ValidateMinimum; ModifiedUtc and DeletedUtc are not checked.
        /// </summary>
        private List<string> Validate(TenantAddUpdateSaveParams model)
        {
            var failures = new List<string>();
            if (model == null)
            {
                failures.Add(ErrorKeys.AuthTenantObjectNull);
                return failures;
            }

            if (string.IsNullOrEmpty(model.TenantId))
            {
                failures.Add(ErrorKeys.AuthTenantIdRequired);
            }

            if (string.IsNullOrEmpty(model.Name))
            {
                failures.Add(ErrorKeys.AuthTenantNameRequired);
            }

            return failures;
        }

        /// <summary>
        /// Copies only the tenant's own fields and needs no storage, because a tenant carries no
        /// reference that has to be looked up.
        /// </summary>
        private static TenantSyncModel CreateSyncModel(AuthTenant tenantDb)
        {
            return new TenantSyncModel()
            {
                Name = tenantDb.Name, 
                TenantId = tenantDb.TenantId, 
                CreatedUtc = tenantDb.CreatedUtc, 
                ModifiedUtc = tenantDb.ModifiedUtc,
                DeletedUtc = tenantDb.DeletedUtc
            };
        }

        #endregion
    
    }
}
