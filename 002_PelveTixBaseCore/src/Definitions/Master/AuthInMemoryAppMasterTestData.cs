/*
 * Fills the in-memory auth base data for tests in a fixed sequence. BaseMerge first loads the data
 * from the definitions master and settings. Each test data object in AuthInMemoryTestDataList is
 * then initialised with this instance. Finally their activity roles, users and per-tenant user
 * custom fields are pushed into the base collections and each count is logged. Any exception is
 * logged and swallowed, so Merge never throws, and items added before a failure stay in place.
 */
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.Models;
using PelveTix.Base.Core.Models.Auth.InMemory;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Models.Auth.InMemory;

namespace PelveTix.Base.Core.Definitions.Master
{
    public class AuthInMemoryAppMasterTestData : AuthInMemoryAppBaseData, IAuthInMemoryAppBaseData
    {
        /// <summary>
        /// Callers fill this list before calling Merge. Init and every Add pass walk it in list
        /// order; GetSortOrder is only logged and never used to reorder.
        /// </summary>
        public List<IAuthInMemoryTestData> AuthInMemoryTestDataList { get; set; }

        private readonly AppConfigDefinitionsMaster _appConfigDefinitionsMaster;
        private readonly ILogger _logger;
        private readonly AuthInMemorySettings _authInMemorySettings;

        public AuthInMemoryAppMasterTestData(AppConfigDefinitionsMaster appConfigDefinitionsMaster, ILogger logger, AuthInMemorySettings authInMemorySettings)
        {
            _appConfigDefinitionsMaster = appConfigDefinitionsMaster;
            AuthInMemoryTestDataList = new List<IAuthInMemoryTestData>();
            _logger = logger;
            _authInMemorySettings = authInMemorySettings;
        }

        public void Merge()
        {
            try
            {
                // This runs before any Init call, so the data merged from the definitions is
                // already present when each test data object receives this instance.
                BaseMerge(_appConfigDefinitionsMaster, _authInMemorySettings);

                int addedItems;

                if (AuthInMemoryTestDataList != null)
                {
                    foreach (var appDef in AuthInMemoryTestDataList)
                    {
                        var name = appDef.GetName();
                        var order = appDef.GetSortOrder();

                        _logger.LogInformation($"Trying to merge AuthInMemoryTestData with name: {name}, order: {order}. Calling Init()");
                        // Init gets the whole merged instance. The collection passes below only
                        // start after every Init has returned.
                        appDef.Init(this);
                        _logger.LogInformation($"Finished AuthInMemoryTestData Init()");
                    }
                }

                // The additions run in a fixed order: activity roles, then users, then user custom
                // fields. Each returns the number of Add calls it made.
                addedItems = AddActivityRoles();
                _logger.LogInformation($"Adding Total AuthInMemoryTestData - Activity roles, count {addedItems}");

                addedItems = AddUsers();
                _logger.LogInformation($"Adding Total AuthInMemoryTestData - Users, count {addedItems}");

                addedItems = AddUserCustomFields();
                _logger.LogInformation($"Adding Total AuthInMemoryTestData - UserCustomFields, count {addedItems}");
            }
            catch (Exception err)
            {
                // The error is not rethrown, so a failed merge can only be found in the log, and
                // it may leave partial data behind.
                _logger.LogError(err, $"Failed to merge AuthInMemoryTestData!");
            }
        }

        private int AddActivityRoles()
        {
            var count = 0;

            if (AuthInMemoryTestDataList != null)
            {
                foreach (var appDef in AuthInMemoryTestDataList)
                {
                    foreach (var item in appDef.ActivityRolesGet())
                    {
                        ActivityRolesAdd(item);
                        count++;
                    }
                }
            }
            return count;
        }

        private int AddUsers()
        {
            var count = 0;

            if (AuthInMemoryTestDataList != null)
            {
                foreach (var appDef in AuthInMemoryTestDataList)
                {
                    foreach (var item in appDef.UsersGet())
                    {
                        UserAdd(item);
                        count++;
                    }
                }
            }
            return count;
        }

        private int AddUserCustomFields()
        {
            var count = 0;

            // Tenants are read once, before any custom fields are added. Each test data object is
            // asked for fields for every tenant, so the count multiplies: 2 objects, 3 tenants and
            // 4 fields each give 24 adds. With no tenants, nothing is added.
            var tenants = TenantsGetAll();

            if (AuthInMemoryTestDataList != null)
            {
                foreach (var appDef in AuthInMemoryTestDataList)
                {
                    foreach (var tenant in tenants)
                    {
                        foreach (var item in appDef.UserCustomFieldsGet(tenant.Id))
                        {
                            UserCustomFieldAdd(item, tenant.Id);
                            count++;
                        }
                    }
                }
            }
            return count;
        }
    }
}
