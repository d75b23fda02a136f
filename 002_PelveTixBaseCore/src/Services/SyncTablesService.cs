/*
 * Reports how many rows each of ten auth sync tables holds, filling a SyncTablesViewModel with one
 * count per table.
 */
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Models;
using Microsoft.EntityFrameworkCore;
using PelveTix.Base.Core.Data.Entities.AuthSync;

namespace PelveTix.Base.Core.Services
{
    public class SyncTablesService
    {
        private IStorage _storage;
        private IBaseDbFactory _baseDbFactory;

        public SyncTablesService(IStorage storage, IBaseDbFactory baseDbFactory)
        {
            _storage = storage;
            _baseDbFactory = baseDbFactory;
        }

        public SyncTablesViewModel GetSyncTablesViewModel()
        {
            // Each Count runs as its own query against the storage, with no filter added here. The
            // figures are taken one after another rather than as a single snapshot.
            return new SyncTablesViewModel()
            {
                NumOfAuthUserRoleEntities = _storage.AuthUserRoleEntities.Count(),
                NumOfAuthUserRoles = _storage.AuthUserRoles.Count(),
                NumOfAuthUserGroups = _storage.AuthUserGroups.Count(),
                NumOfAuthUserTenants = _storage.AuthUserTenants.Count(),
                NumOfAuthUsers = _storage.AuthUsers.Count(),
                NumOfAuthRoles = _storage.AuthRoles.Count(),
                NumOfAuthGroups = _storage.AuthGroups.Count(),
                NumOfAuthCustomFieldValues = _storage.AuthCustomFieldValues.Count(),
                NumOfAuthTenants = _storage.AuthTenants.Count(),
                NumOfAuthApplications = _storage.AuthApplications.Count(),

            };
        }

        public void DeleteSyncTables()
        {
            var manager = _baseDbFactory.CreateManager();
        }
    }
}
