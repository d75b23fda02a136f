/*
 * Keeps a local store of authorization roles in step with role data passed between applications:
 * roles are inserted once by id, looked up singly or in bulk, and soft- or hard-deleted. Every
 * read and write goes through the injected IStorage. Each returned RoleSyncModel is built by
 * CreateSyncModel, which adds the owning application's id, name and tenant when that application
 * exists in the same storage. AddMinimum can write through a storage the caller supplies, and then
 * leaves saving to that caller so several changes can be committed together.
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
    public class AuthSyncRoleService : IAuthSyncRoleService
    {    
        /// <summary>
        /// Source of the AuthRoles and AuthApplications sets, and the unit of work that Delete and
        /// the one-argument AddMinimum save.
        /// </summary>
        private readonly IStorage _storage;
        private readonly IDateTimeProvider _dateTimeProvider;

        public AuthSyncRoleService(IStorage storage, IDateTimeProvider dateTimeProvider)
        {
            _storage = storage;
            _dateTimeProvider = dateTimeProvider;
        }

        /// <summary>
        /// Add new role between applications, to authorize entity - to use on the Client side
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public RoleSyncModel AddMinimum(RoleMinimumSaveParams model)
        {
            // Passing no storage makes the overload use _storage and call SaveChanges itself
            // before returning.
            return AddMinimum(model, null);
        }

        /// <summary>
        /// Delete role by Id
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="softDelete"></param>
        /// <returns></returns>
        public bool Delete(string roleId, bool softDelete = true)
        {
            // Soft delete only sets DeletedUtc and keeps the row, so GetById and GetAll still
            // return the role afterwards; hard delete removes it. Either way the change is saved
            // at once and true is returned, while an unknown id changes nothing and yields false.
            var roleDb = _storage.AuthRoles.FirstOrDefault(x => x.RoleId == roleId);
            if (roleDb != null)
            {
                if (softDelete)
                {
                    roleDb.DeletedUtc = _dateTimeProvider.Now();
                }
                else
                {
                    _storage.Delete(roleDb);
                }

                _storage.SaveChanges();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Get role by Id
        /// </summary>
        /// <param name="id"></param>
        public RoleSyncModel GetById(string id)
        {
            var roleDb = _storage.AuthRoles.FirstOrDefault(x => x.RoleId == id);
            if (roleDb != null)
            {
                // Passing _storage lets CreateSyncModel fill in the application fields; with null
                // they would stay empty.
                return CreateSyncModel(roleDb, _storage);
            }

            return null;
        }

        /// <summary>
        /// Get all roles
        /// </summary>
        /// <param name="applicationId"></param>
        public IEnumerable<RoleSyncModel> GetAll(string applicationId = null)
        {
            var ret = new List<RoleSyncModel>();
            IQueryable<AuthRole> roles = _storage.AuthRoles;
            // A null or empty applicationId applies no filter, so every role is returned,
            // soft-deleted ones included.
            if (!string.IsNullOrEmpty(applicationId))
            {
                roles = roles.Where(x => x.ApplicationId == applicationId);
            }

            // ToList runs the query once; CreateSyncModel then does a separate application lookup
            // for each role that has an ApplicationId.
            foreach (var roleDb in roles.ToList())
            {
                ret.Add(CreateSyncModel(roleDb, _storage));
            }

            return ret;
        }

        #region Private Methods

        /// <summary>
        /// Add new role between applications, to authorize entity - to use on the Client side
        /// </summary>
        /// <param name="model"></param>
        /// <param name="storage"></param>
        /// <returns></returns>
        public RoleSyncModel AddMinimum(RoleMinimumSaveParams model, IStorage storage = null)
        {
            // With a supplied storage the caller owns the commit; with null, _storage is used and
            // saved below.
            var storageLocal = storage ?? _storage;

            var failures = ValidateMinimum(model);
            if (failures.Any())
            {
                throw new CustomValidationException("Add - Validation is invalid", failures);
            }

            // Insert-only: an existing role with this RoleId is returned as stored, and the
            // model's Name, IsEntityRole and ApplicationId are ignored, so calling twice with the
            // same id adds one row.
            var roleDb = storageLocal.AuthRoles.FirstOrDefault(x => x.RoleId == model.RoleId);
            if (roleDb == null)
            {
                roleDb = storageLocal.Add(new AuthRole()
                {
                    RoleId = model.RoleId,
                    Name = model.Name,
                    IsEntityRole = model.IsEntityRole, 
                    ApplicationId = model.ApplicationId, 
                    CreatedUtc = _dateTimeProvider.Now(), 
                    ModifiedUtc = _dateTimeProvider.Now()
                });
            }

            if (storage == null)
            {
                storageLocal.SaveChanges();
            }
        
            return  CreateSyncModel(roleDb, storageLocal);
        }

        private List<string> ValidateMinimum(RoleMinimumSaveParams model)
        {
            var failures = new List<string>();
            // A null model returns one key at once; otherwise each missing field adds its own key,
            // so an empty RoleId and an empty Name give two keys in one exception.
            if (model == null)
            {
                failures.Add(ErrorKeys.AuthRoleObjectNull);
                return failures;
            }

            if (string.IsNullOrEmpty(model.RoleId))
            {
                failures.Add(ErrorKeys.AuthRoleIdRequired);
            }

            if (string.IsNullOrEmpty(model.Name))
            {
                failures.Add(ErrorKeys.AuthRoleNameRequired);
            }

            return failures;
        }
    
        private static RoleSyncModel CreateSyncModel(AuthRole roleDb, IStorage storage = null)
        {
            var ret = new RoleSyncModel()
            {
                RoleId = roleDb.RoleId,
                Name = roleDb.Name,
                IsEntityRole = roleDb.IsEntityRole,
                CreatedUtc = roleDb.CreatedUtc,
                ModifiedUtc = roleDb.ModifiedUtc,
                DeletedUtc = roleDb.DeletedUtc
            };

            // ApplicationId, ApplicationName and ApplicationTenantId are set only when storage is
            // given and the referenced application is found there; a role pointing at an unknown
            // application comes back with all three unset.
            if (!string.IsNullOrEmpty(roleDb.ApplicationId) && storage != null)
            {
                var appDb = storage.AuthApplications.FirstOrDefault(x => x.ApplicationId == roleDb.ApplicationId);
                if (appDb != null)
                {
                    ret.ApplicationId = appDb.ApplicationId;
                    ret.ApplicationName = appDb.Name;
                    ret.ApplicationTenantId = appDb.TenantId;
                }
            }
        
            return ret;
        }

        #endregion
   
    }
}
