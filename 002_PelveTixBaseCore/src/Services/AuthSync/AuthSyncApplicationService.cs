/*
 * Syncs a list of applications and their roles into the base storage: it adds new ones, updates
 * existing ones and soft-deletes those no longer listed, and it also offers lookup, listing and
 * deletion of applications. The list form of AddOrUpdate does the sync, and both the single-item
 * and list entry points route through it, differing only in whether unlisted applications are
 * kept. It writes applications first and saves, then syncs roles through AddAuthRoles, then fills
 * empty application links on roles through FixAuthRoleRelationsIfAny before a final save. When a
 * caller passes its own storage, none of these steps saves it; otherwise each stage saves as it
 * goes.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Base.Core.Definitions;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models.AuthSync;

namespace PelveTix.Base.Core.Services.AuthSync
{
    /// <summary>
    /// ApplicationService is the service responsible for Applications.
    /// Syncs the tables AuthApplications and AuthRoles to the base database.
    /// </summary>
    public class AuthSyncApplicationService : IAuthSyncApplicationService
    {
        private readonly IDateTimeProvider _dateTimeProvider;
        /// <summary>
        /// Used only to create a separate storage for AddAuthRoles when AddOrUpdate is called
        /// without a storage argument.
        /// </summary>
        private readonly IBaseDbFactory _baseDbFactory;
        private readonly ILogger<AuthSyncApplicationService> _logger;
        /// <summary>
        /// Default storage for every lookup and write unless AddOrUpdate is given its own storage.
        /// </summary>
        private readonly IStorage _storage;

        public AuthSyncApplicationService(
            IStorage storage,
            IDateTimeProvider dateTimeProvider,
            IBaseDbFactory baseDbFactory,
            ILogger<AuthSyncApplicationService> logger)
        {
            _storage = storage;
            _dateTimeProvider = dateTimeProvider;
            _baseDbFactory = baseDbFactory;
            _logger = logger;
        }

        public IEnumerable<ApplicationSyncModel> AddOrUpdateList(List<ApplicationAddUpdateSaveParams> applications)
        {
            // Runs the full sync with keepUnlistedApplications left false, so unlisted active
            // applications are soft-deleted.
            return AddOrUpdate(applications);
        }

        public ApplicationSyncModel AddOrUpdate(ApplicationAddUpdateSaveParams application)
        {
            if (application == null)
            {
                throw new ArgumentNullException(nameof(application));
            }

            // This wraps the item in a one-element list, so the full sync runs with it. Other
            // applications not named here are left as they are.
            var result = AddOrUpdate(new List<ApplicationAddUpdateSaveParams>() { application }, keepUnlistedApplications: true);
            // The input has one element and validation failures throw, so a normal run yields
            // exactly one model; the null return covers any other count.
            if (result != null && result.Count() == 1)
            {
                return result.ElementAt(0);
            }
            return null;
        }

        public ApplicationSyncModel GetById(string applicationId)
        {
            // Matches on ApplicationId alone, so when the same id exists under several tenants the
            // first row found is returned, and soft-deleted rows are not filtered out.
            var applicationDb = _storage.AuthApplications.FirstOrDefault(x => x.ApplicationId == applicationId);
            if (applicationDb != null)
            {
                return CreateSyncModel(applicationDb);
            }
            return null;
        }

        public IEnumerable<ApplicationSyncModel> GetAll(string tenantId = null)
        {
            var applications = new List<ApplicationSyncModel>();
            IQueryable<AuthApplication> applicationsDb = _storage.AuthApplications;
            // A null or empty tenantId lists applications of all tenants; soft-deleted ones are
            // included either way, with DeletedUtc set in the model.
            if (!string.IsNullOrEmpty(tenantId))
            {
                applicationsDb = applicationsDb.Where(x => x.TenantId == tenantId);
            }
            foreach (var applicationDb in applicationsDb.ToList())
            {
                applications.Add(CreateSyncModel(applicationDb));
            }

            return applications;
        }

        public bool Delete(string applicationId, bool softDelete = true)
        {
            // Uses the same id-only, first-match lookup as GetById.
            var applicationDb = _storage.AuthApplications.FirstOrDefault(x => x.ApplicationId == applicationId);
            if (applicationDb != null)
            {
                // A soft delete only stamps DeletedUtc, so the row still appears in GetById and
                // GetAll, while a hard delete removes it. Both paths save at once and return true;
                // an unknown id changes nothing and returns false.
                if (softDelete)
                {
                    applicationDb.DeletedUtc = _dateTimeProvider.Now();
                }
                else
                {
                    _storage.Delete(applicationDb);
                }
                _storage.SaveChanges();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The storage argument lets a caller run this inside its own unit of work: when given, it
        /// is used for applications and passed on to role sync, and no SaveChanges happens here, so
        /// the caller must save. keepUnlistedApplications turns off the soft-delete of applications
        /// missing from the list.
        /// </summary>
        public IEnumerable<ApplicationSyncModel> AddOrUpdate(List<ApplicationAddUpdateSaveParams> applications, IStorage storage = null, bool keepUnlistedApplications = false)
        {
            if (applications == null)
            {
                throw new ArgumentNullException(nameof(applications));
            }

            var res = new List<ApplicationSyncModel>();
            // Null Roles become an empty list. Later this means every active role of that
            // application is soft-deleted, since none is listed.
            foreach (var application in applications)
            {
                // ensure no NPE
                if (application.Roles == null)
                {
                    application.Roles = new List<ApplicationRoleSaveParams>();
                }
            }

            // create or update applications
            var db = storage ?? _storage;

            // soft delete old ones (no more)
            var deleteList = db
                .AuthApplications
                .Where(x => x.DeletedUtc == null).ToList()
                .Where(x => !keepUnlistedApplications && !applications.Any(y => y.TenantId == x.TenantId && y.ApplicationId == x.ApplicationId)).ToList();
            // Unless keepUnlistedApplications is set, any active application whose (TenantId,
            // ApplicationId) pair is missing from the incoming list is soft-deleted. This runs over
            // every tenant, so a partial list soft-deletes the applications of the tenants it
            // leaves out, and an empty list soft-deletes all of them.
            foreach (var applicationToDelete in deleteList)
            {
                applicationToDelete.DeletedUtc = _dateTimeProvider.Now();
            }

            // Validation runs per item after the soft-deletes above are marked. An invalid item
            // throws CustomValidationException carrying all its error keys, and when no storage
            // was passed the SaveChanges calls below are not reached.
            foreach (var application in applications)
            {
                var validationErrors = Validate(application);
                if (validationErrors.Any())
                {
                    throw new CustomValidationException("Add - Validation is invalid", validationErrors);
                }

                // Applications are keyed by the (ApplicationId, TenantId) pair. A matching row
                // that was soft-deleted is restored by clearing DeletedUtc.
                var applicationDb = db
                    .AuthApplications
                    .FirstOrDefault(x => x.ApplicationId == application.ApplicationId && x.TenantId == application.TenantId);

                if (applicationDb == null)
                {
                    // add
                    applicationDb = db.Add(new AuthApplication()
                    {
                        ApplicationId = application.ApplicationId,
                        Name = application.Name,
                        TenantId = application.TenantId,
                        SystemUrl = application.SystemUrl,
                        CreatedUtc = _dateTimeProvider.Now(),
                        ModifiedUtc = _dateTimeProvider.Now()
                    });
                }
                else
                {
                    // update
                    applicationDb.Name = application.Name;
                    // ApplicationId and TenantId form the key and CreatedUtc keeps its first
                    // value; only Name, SystemUrl and the modified and deleted stamps change.
                    applicationDb.SystemUrl = application.SystemUrl;
                    applicationDb.ModifiedUtc = _dateTimeProvider.Now();
                    applicationDb.DeletedUtc = null;
                }
                // Results follow input order and carry no roles.
                res.Add(CreateSyncModel(applicationDb));
            }
            // Saving here, before roles, matters when storage is null. AddAuthRoles then works on
            // a new storage from the factory, and its check for the parent application in that
            // storage can only find rows already saved.
            if (storage == null)
            {
                db.SaveChanges();
            }

            // update authroles
            foreach (var application in applications)
            {
                // The application is looked up again by the key pair to reach its AuthRoles
                // collection.
                var applicationDb = db
                    .AuthApplications
                    .FirstOrDefault(x => x.ApplicationId == application.ApplicationId && x.TenantId == application.TenantId);

                // soft delete old ones (no more)
                if (applicationDb.AuthRoles != null)
                {
                    // Active roles of this application whose RoleId is absent from the incoming
                    // Roles are soft-deleted. Example: with stored active roles r1 and r2 and
                    // incoming Roles r2 and r3, r1 gets DeletedUtc, r2 is updated and r3 is added
                    // by AddAuthRoles.
                    var deleteListRole = applicationDb
                        .AuthRoles
                        .Where(x => x.DeletedUtc == null).ToList()
                        .Where(x => !application.Roles.Any(y => y.RoleId == x.RoleId)).ToList();
                    foreach (var roleToDelete in deleteListRole)
                    {
                        roleToDelete.DeletedUtc = _dateTimeProvider.Now();
                    }
                }
                if (application.Roles == null)
                {
                    application.Roles = new List<ApplicationRoleSaveParams>();
                }
                // The storage argument is passed through as given, possibly null, rather than db.
                // With null, AddAuthRoles uses and saves its own factory storage, so the role
                // soft-deletes just marked on db wait for the save below.
                AddAuthRoles(
                    application.Roles,
                    application.ApplicationId,
                    application.TenantId,
                    _baseDbFactory,
                    _dateTimeProvider,
                    storage,
                    _logger);
            }

            // sync 2 way relationship dependency - Must be done before Change
            FixAuthRoleRelationsIfAny(applications, db);

            // This final save writes the role soft-deletes and the role links filled in on db.
            if (storage == null)
            {
                // save authroles
                db.SaveChanges();
            }

            return res;
        }

        /// <summary>
        /// Because AuthRoles has a relation to Application, we need to fix this if the AuthRole AppId is empty
        /// </summary>
        /// <param name="applications"></param>
        /// <param name="storage"></param>
        private static void FixAuthRoleRelationsIfAny(IEnumerable<ApplicationAddUpdateSaveParams> applications, IStorage storage)
        {
            // Walks every role in storage, across all applications and tenants. It fills only an
            // empty ApplicationId or ApplicationTenantId, and roles already linked stay untouched.
            foreach (var authRole in storage.AuthRoles.ToList())
            {
                string currentAppId = null;
                string currentAppTenantId = null;

                // The first listed application whose Roles contain this RoleId wins. Example: for
                // role r1 with an empty ApplicationId, where app A in tenant T lists r1, the role
                // gets ApplicationId A and ApplicationTenantId T.
                foreach (var application in applications)
                {
                    // foreach application - return app if contain current role
                    if (application.Roles != null && application.Roles.Any())
                    {
                        var app = application.Roles
                           .FirstOrDefault(x => x.RoleId == authRole.RoleId);
                        if (app != null)
                        {
                            currentAppId = application.ApplicationId;
                            currentAppTenantId = application.TenantId;
                            break;
                        }
                    }
                }

                // When no listed application names the role, currentAppId is still null, so an
                // empty link is set to null.
                if (string.IsNullOrEmpty(authRole.ApplicationId))
                {
                    authRole.ApplicationId = currentAppId;
                }

                if (string.IsNullOrEmpty(authRole.ApplicationTenantId))
                {
                    authRole.ApplicationTenantId = currentAppTenantId;
                }
            }
        }

        private static void AddAuthRoles(
            IEnumerable<ApplicationRoleSaveParams> roles,
            string applicationId,
            string tenantId,
            IBaseDbFactory baseDbFactory,
            IDateTimeProvider dateTimeProvider,
            IStorage storage,
            ILogger<AuthSyncApplicationService> logger)
        {
            // Null or empty roles return before any storage is created, so nothing is added or
            // updated.
            if (roles == null || roles.Count() == 0)
            {
                // no roles given
                return;
            }
            // A given storage is used as is and left unsaved; otherwise a new one comes from the
            // factory and is saved at the end.
            IStorage db = null;
            if (storage != null)
            {
                db = storage;
            }
            else
            {
                db = baseDbFactory.Create();
            }
            // first get Application
            if (!db.AuthApplications.Any(x => x.ApplicationId == applicationId && x.TenantId == tenantId))
            {
                // not found, cant be since on parent
                logger.LogDebug($"AddAuthRole: Application not found in AuthApplications with ApplicationId: {applicationId} or TenantId: {tenantId}! " +
                    $"Skipping since otherwise conflict! Trying later on.");
                return;
            }
            foreach (var role in roles)
            {
                // The role lookup is by RoleId only, across all applications and tenants. An
                // existing role keeps its current application link, has its Name and ModifiedUtc
                // updated and is restored if soft-deleted.
                var roleDb = db.AuthRoles.FirstOrDefault(x => x.RoleId == role.RoleId);
                // New roles take the application and tenant passed in.
                if (roleDb == null)
                {
                    // add
                    db.Add(new AuthRole()
                    {
                        Name = role.Name,
                        RoleId = role.RoleId,
                        ApplicationId = applicationId,
                        ApplicationTenantId = tenantId,
                        CreatedUtc = dateTimeProvider.Now(),
                        ModifiedUtc = dateTimeProvider.Now()
                    });
                }
                else
                {
                    // update
                    roleDb.Name = role.Name;
                    roleDb.ModifiedUtc = dateTimeProvider.Now();
                    roleDb.DeletedUtc = null;
                }
            }
            // Only the storage created from the factory is saved here.
            if (storage == null)
            {
                db.SaveChanges();
            }

            var log = db.AuthRoles.ToList();
        }

        /// <summary>
        /// Collects every missing field rather than stopping at the first, so the exception lists
        /// all of them. SystemUrl is not checked, and a null model yields a single error.
        /// </summary>
        private List<string> Validate(ApplicationAddUpdateSaveParams model)
        {
            var errors = new List<string>();

            if (model == null)
            {
                errors.Add(ErrorKeys.AuthApplicationObjectNull);
                return errors;
            }
            if (string.IsNullOrEmpty(model.ApplicationId))
            {
                errors.Add(ErrorKeys.AuthApplicationIdRequired);
            }
            if (string.IsNullOrEmpty(model.Name))
            {
                errors.Add(ErrorKeys.AuthApplicationNameRequired);
            }
            if (string.IsNullOrEmpty(model.TenantId))
            {
                errors.Add(ErrorKeys.AuthApplicationTenantIdRequired);
            }

            return errors;
        }

        private static ApplicationSyncModel CreateSyncModel(AuthApplication applicationDb)
        {
            // Copies only the application's own fields and timestamps; roles are not part of the
            // model.
            return new ApplicationSyncModel()
            {
                ApplicationId = applicationDb.ApplicationId,
                Name = applicationDb.Name,
                TenantId = applicationDb.TenantId,
                SystemUrl = applicationDb.SystemUrl,
                CreatedUtc = applicationDb.CreatedUtc,
                ModifiedUtc = applicationDb.ModifiedUtc,
                DeletedUtc = applicationDb.DeletedUtc
            };
        }
    }

}
