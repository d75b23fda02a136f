/*
 * Synchronizes stored auth applications and their roles with an incoming list, where the pair of
 * TenantId and ApplicationId identifies each application. AddOrUpdate first soft-deletes active
 * applications missing from the list. It then validates each entry and inserts it, or updates and
 * restores it, and saves. Next it soft-deletes roles no longer listed and hands each application's
 * roles to AddAuthRoles, and FixAuthRoleRelationsIfAny fills empty application links on roles.
 * When a storage is passed in, every step works on it and the caller must save; otherwise the
 * injected storage is saved twice and AddAuthRoles opens and saves its own storage from the
 * factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Services;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models;
using Microsoft.Extensions.Logging;

namespace PelveTix.Base.Core.Services.AuthSync
{
    public class AuthApplicationService
    {
        private readonly IDateTimeProvider _dateTimeProvider;
        /// <summary>
        /// Used only by AddAuthRoles, to open a separate storage when AddOrUpdate is called without
        /// one.
        /// </summary>
        private readonly IBaseDbFactory _baseDbFactory;
        private readonly ILogger<AuthApplicationService> _logger;
        private readonly IStorage _storage;

        public AuthApplicationService(
            IStorage storage,
            IDateTimeProvider dateTimeProvider,
            IBaseDbFactory baseDbFactory,
            ILogger<AuthApplicationService> logger)
        {
            _storage = storage;
            _dateTimeProvider = dateTimeProvider;
            _baseDbFactory = baseDbFactory;
            _logger = logger;
        }

        /// <summary>
        /// Passing storage makes this call part of the caller's unit of work: nothing is saved here
        /// and AddAuthRoles reuses that storage.
        /// </summary>
        public void AddOrUpdate(List<ApplicationAddUpdateSaveParams> applications, IStorage storage = null)
        {
            // The local shadows the field, so every use below refers to the chosen storage, while
            // the parameter stays available to decide who saves.
            var _storage = storage ?? this._storage;
            // Only records with no DeletedUtc are considered, and the first ToList materializes
            // them before the in-memory match against the incoming list. Example: stored (T1,A)
            // and (T1,B) with incoming (T1,A) marks only (T1,B) deleted.
            foreach (AuthApplication authApp in _storage.AuthApplications.Where(x => x.DeletedUtc == null).ToList().Where(x => !applications.Any(y => y.TenantId == x.TenantId && y.ApplicationId == x.ApplicationId)).ToList())
            {
                authApp.DeletedUtc = _dateTimeProvider.Now();
            }

            foreach (var application in applications)
            {
                // The first invalid entry throws; no SaveChanges has run yet, so the deletion
                // marks above are not saved by this method.
                var validationMessages = Validate(application);
                if (validationMessages.Any())
                {
                    throw new CustomValidationException("Add - Validation is invalid", validationMessages);
                }

                // The lookup ignores DeletedUtc, so a soft-deleted record with the same key is
                // revived in the else branch rather than duplicated.
                var authApp = _storage.AuthApplications.FirstOrDefault(x => x.ApplicationId == application.ApplicationId && x.TenantId == application.TenantId);
                if (authApp == null)
                {
                    _storage.Add(new AuthApplication()
                    {
                        Name = application.Name,
                        ApplicationId = application.ApplicationId,
                        TenantId = application.TenantId,
                        SystemUrl = application.SystemUrl,
                        CreatedUtc = _dateTimeProvider.Now(),
                        ModifiedUtc = _dateTimeProvider.Now()
                    });
                }
                else
                {
                    authApp.Name = application.Name;
                    authApp.SystemUrl = application.SystemUrl;
                    authApp.ModifiedUtc = _dateTimeProvider.Now();
                    authApp.DeletedUtc = null;
                }
            }

            // Commits the applications before roles are handled, since AddAuthRoles checks
            // AuthApplications for the application and skips its roles when it is not found there.
            if (storage == null)
            {
                _storage.SaveChanges();
            }

            foreach (var application in applications)
            {
                var dbApp = _storage.AuthApplications.FirstOrDefault(x => x.ApplicationId == application.ApplicationId && x.TenantId == application.TenantId);
                // Active roles of this application whose RoleId is absent from application.Roles
                // are soft-deleted; the match uses RoleId only.
                if (dbApp != null && dbApp.AuthRoles != null)
                {
                    foreach (AuthRole authRole in dbApp.AuthRoles.Where(x => x.DeletedUtc == null).ToList().Where(x => !application.Roles.Any(y => y.RoleId == x.RoleId)).ToList())
                    {
                        authRole.DeletedUtc = _dateTimeProvider.Now();
                    }
                }
                // The storage parameter is passed, not the local, so AddAuthRoles uses the
                // caller's storage or creates its own.
                AddAuthRoles(application.Roles, application.ApplicationId, application.TenantId, _baseDbFactory, _dateTimeProvider, storage, _logger);
            }

            // Runs after AddAuthRoles, over every stored role, filling only missing application
            // links.
            FixAuthRoleRelationsIfAny(applications, _storage);
            // Persists the role soft-deletes and link fixes made on the injected storage.
            if (storage == null)
            {
                _storage.SaveChanges();
            }
        }

        /// <summary>
        /// The only thing this service does is fix the relations that didn't exist when creating the AuthRoles.
        /// </summary>
        private static void FixAuthRoleRelationsIfAny(
            IEnumerable<ApplicationAddUpdateSaveParams> applications,
            IStorage storage)
        {
            // Loads all roles, soft-deleted ones included, and for each takes the first incoming
            // application, in list order, that lists its RoleId; tenant plays no part. Example:
            // role r1 listed under (T1,A) and (T2,B) gets A and T1.
            foreach (var authRole in storage.AuthRoles.ToList())
            {
                string appId = null;
                string tenantId = null;
                foreach (var application in applications)
                {
                    if (application.Roles.FirstOrDefault(x => x.RoleId == authRole.RoleId) != null)
                    {
                        appId = application.ApplicationId;
                        tenantId = application.TenantId;
                        break;
                    }
                }

                if (string.IsNullOrEmpty(appId))
                {
                    continue;
                }

                // Existing links are never overwritten; each field is filled on its own, and only
                // when null or empty.
                if (string.IsNullOrEmpty(authRole.ApplicationId))
                {
                    authRole.ApplicationId = appId;
                }

                if (string.IsNullOrEmpty(authRole.ApplicationTenantId))
                {
                    authRole.ApplicationTenantId = tenantId;
                }
            }
        }

        // Adds roles for an application
        private static void AddAuthRoles(IEnumerable<ApplicationRoleSaveParams> roles, string applicationId, string tenantId, IBaseDbFactory baseDbFactory, IDateTimeProvider dateTimeProvider, IStorage storage, ILogger<AuthApplicationService> logger)
        {
            // Uses the caller's storage when given, otherwise a fresh one from the factory that
            // this method then saves.
            IStorage _storage = null;
            if (storage != null)
            {
                _storage = storage;
            }
            else
            {
                _storage = baseDbFactory.Create();
            }

            // We need to check if the app exists here. Otherwise we can get FKC-conflict when AuthRole gets added further down.
            if (!_storage.AuthApplications.Any(x => x.ApplicationId == applicationId && x.TenantId == tenantId))
            {
                // When the application is missing, no role of it is added or updated in this call.
                logger.LogDebug($"AddAuthRole: Application not found in AuthApplications with ApplicationId: {applicationId} or TenantId: {tenantId}! " +
                    $"Skipping since otherwise conflict! Trying later on.");
                return;
            }

            foreach (var role in roles)
            {
                // Roles are looked up by RoleId alone across all applications; an existing role
                // keeps its ApplicationId and ApplicationTenantId, gets a new Name and
                // ModifiedUtc, and is revived by clearing DeletedUtc.
                var dbRole = _storage.AuthRoles.FirstOrDefault(x => x.RoleId == role.RoleId);
                if (dbRole == null)
                {
                    _storage.Add(new AuthRole()
                    {
                        Name = role.Name,
                        RoleId = role.RoleId,
                        ApplicationId = applicationId,
                        ApplicationTenantId = tenantId,
                        CreatedUtc = dateTimeProvider.Now(),
                        ModifiedUtc = dateTimeProvider.Now(),
                    });
                }
                else
                {
                    // Do not soft delete roles that are no longer present in incoming application data. Just leave them.
                    dbRole.Name = role.Name;
                    dbRole.ModifiedUtc = dateTimeProvider.Now();
                    dbRole.DeletedUtc = null;
                }
            }

            // Saves only a storage this method created; a passed-in one is left for the caller.
            if (storage == null)
            {
                _storage.SaveChanges();
            }

            var authRoles = _storage.AuthRoles.ToList();
        }

        /// <summary>
        /// A null model yields only the null key; otherwise each missing required field adds one
        /// key, so ApplicationId "" with Name null gives two. SystemUrl and Roles are not checked.
        /// </summary>
        private List<string> Validate(ApplicationAddUpdateSaveParams model)
        {
            List<string> messages = new List<string>();
            if (model == null)
            {
                messages.Add(ErrorKeys.AuthApplicationObjectNull);
                return messages;
            }

            if (string.IsNullOrEmpty(model.ApplicationId))
            {
                messages.Add(ErrorKeys.AuthApplicationIdRequired);
            }

            if (string.IsNullOrEmpty(model.Name))
            {
                messages.Add(ErrorKeys.AuthApplicationNameRequired);
            }

            if (string.IsNullOrEmpty(model.TenantId))
            {
                messages.Add(ErrorKeys.AuthApplicationTenantIdRequired);
            }

            return messages;
        }

        /// <summary>
        /// One incoming application; TenantId with ApplicationId identifies it, and Roles is read
        /// by AddOrUpdate and by the relation fix.
        /// </summary>
        public class ApplicationAddUpdateSaveParams
        {
            public string ApplicationId { get; set; }
            public string Name { get; set; }
            public List<ApplicationRoleSaveParams> Roles { get; set; }
            public string TenantId { get; set; }
            public string SystemUrl { get; set; }
        }

        /// <summary>
        /// One incoming role, identified across all applications by RoleId.
        /// </summary>
        public class ApplicationRoleSaveParams
        {
            public string RoleId { get; set; }
            public string Name { get; set; }
        }
    }
}
