/*
 * Builds the Base module's in-memory auth test data: which activities need the system admin role,
 * a fixed set of template users, and one user custom field definition per known tenant. Init must
 * run first, because most user getters read roles, activity claims, settings and base behaviour
 * from the stored IAuthInMemoryAppBaseData. Each user is created lazily on first access and cached
 * in a private field, so UsersGet returns the same instances on every call and per-user setup runs
 * once per instance of this class. The custom field values given to users match
 * UserCustomFieldsGet: the VP field for the FenteVia tenant, TEST for Test and DEMO for Demo.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Models;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Models.Auth.InMemory;

namespace PelveTix.Base.Core.Definitions
{
    public class BaseAuthInMemoryTestData : IAuthInMemoryTestData, IConfigSortable
    {
        /// <summary>
        /// Set only by Init and null until then; every user getter except UserNoAccess dereferences
        /// it, so reading them before Init throws NullReferenceException.
        /// </summary>
        private IAuthInMemoryAppBaseData _authInMemoryAppBaseData;

        public string GetModuleName()
        {
            return "Base";
        }

        public string GetName()
        {
            // Reflection yields the declaring class name, "BaseAuthInMemoryTestData"; the
            // null-conditional chain falls back to an empty string.
            return MethodBase.GetCurrentMethod()?.DeclaringType?.Name ?? "";
        }

        public double GetSortOrder()
        {
            // Sort value 1, while BaseSampleAuthInMemoryTestData in the same module returns 7.
            return 1;
        }

        public void Init(IAuthInMemoryAppBaseData authInMemoryAppBaseData)
        {
            _authInMemoryAppBaseData = authInMemoryAppBaseData;
        }

        /// <summary>
        /// Activities that are activated for all to use
        /// </summary>
        /// <returns></returns>
        public List<AddUpdateAuthInMemoryActivityRolesModel> ActivityRolesGet()
        {
            // A new list is built on each call, so a caller changing it does not affect later
            // results.
            var roleActivities = new List<AddUpdateAuthInMemoryActivityRolesModel>();

            //will add roles that are allowed to access certain functions or pages, when there is not other specific rules for this module
            roleActivities.Add(new AddUpdateAuthInMemoryActivityRolesModel(SharedAppConfigDefinition.Activity_SystemConfiguration.ActivityId, new string[] { SharedAppConfigDefinition.RoleSystemAdmin.RoleId }));

            // Like the entry above, each entry grants its activity to exactly one role,
            // RoleSystemAdmin, through a single-element role id array, six entries in total.
            roleActivities.Add(new AddUpdateAuthInMemoryActivityRolesModel(SharedAppConfigDefinition.Activity_GdprSpecification.ActivityId, new string[] { SharedAppConfigDefinition.RoleSystemAdmin.RoleId }));
            roleActivities.Add(new AddUpdateAuthInMemoryActivityRolesModel(SharedAppConfigDefinition.Activity_GraphiQL.ActivityId, new string[] { SharedAppConfigDefinition.RoleSystemAdmin.RoleId }));
            roleActivities.Add(new AddUpdateAuthInMemoryActivityRolesModel(SharedAppConfigDefinition.Activity_Jobs.ActivityId, new string[] { SharedAppConfigDefinition.RoleSystemAdmin.RoleId }));
            roleActivities.Add(new AddUpdateAuthInMemoryActivityRolesModel(SharedAppConfigDefinition.Activity_ApiBasicAuthTenantClient.ActivityId, new string[] { SharedAppConfigDefinition.RoleSystemAdmin.RoleId }));
            roleActivities.Add(new AddUpdateAuthInMemoryActivityRolesModel(SharedAppConfigDefinition.Activity_Impersonate.ActivityId, new string[] { SharedAppConfigDefinition.RoleSystemAdmin.RoleId }));
            return roleActivities;
        }

        public List<AddUpdateAuthInMemoryUserModel> UsersGet()
        {
            // Reading these properties builds and caches each user on first access, which needs
            // Init done because UserSuperAdmin reads the stored base data.
            var users = new List<AddUpdateAuthInMemoryUserModel>
            {
                UserSuperAdmin,
                UserVPTenant,
                UserMultipleTenant,
                UserNoAccess,
            };

            //add azure active directory developer to users
            if (!string.IsNullOrEmpty(UserVPActiveDirectoryDeveloperUser.UserId))
            {
                // The developer getter can return a bare model when the settings lack user names
                // or a display name; it is added only when it carries a non-empty UserId, so the
                // result holds four or five users.
                users.Add(UserVPActiveDirectoryDeveloperUser);
            }

            return users;
        }

        /// <summary>
        /// Custom fields to use
        /// </summary>
        public List<AuthCustomFieldModel> UserCustomFieldsGet(string tenantId)
        {
            // Tenant ids are matched by case-sensitive string equality against the helper's
            // FenteVia, Test and Demo tenants; a match returns a new list with that tenant's
            // single field definition, e.g. the Test tenant id gets User_TEST_Id.
            if (tenantId == SharedAuthTestDataHelper.GetTenant_FenteVia().TenantId)
            {
                //add custom field to fentevia tenant
                return new List<AuthCustomFieldModel>
                {
                    SharedAuthTestDataHelper.CreateCustomField_User_VP_Id()
                };
            }
            else if (tenantId == SharedAuthTestDataHelper.GetTenant_Test().TenantId)
            {
                //add custom field to test tenant
                return new List<AuthCustomFieldModel>
                {
                    SharedAuthTestDataHelper.CreateCustomField_User_TEST_Id()
                };
            }
            else if (tenantId == SharedAuthTestDataHelper.GetTenant_Demo().TenantId)
            {
                //add custom field to demo tenant
                return new List<AuthCustomFieldModel>
                {
                    SharedAuthTestDataHelper.CreateCustomField_User_DEMO_Id()
                };
            }

            // Any other tenant id gets an empty list, not null.
            return new List<AuthCustomFieldModel>();
        }

        /// <summary>
        /// Lazy caches for the user properties below; null means not built yet, and each getter
        /// fills its own field once.
        /// </summary>
        private AddUpdateAuthInMemoryUserModel _userSuperAdmin;
        private AddUpdateAuthInMemoryUserModel _userVpTenant;
        private AddUpdateAuthInMemoryUserModel _userMultipleTenant;
        private AddUpdateAuthInMemoryUserModel _userNoAccess;
        private AddUpdateAuthInMemoryUserModel _userVPActiveDirectoryDeveloperUser;

        public AddUpdateAuthInMemoryUserModel UserSuperAdmin
        {
            get
            {
                // Built on first read only, with one value for each of the three custom fields, so
                // it has a value for the field UserCustomFieldsGet defines in each of FenteVia,
                // Test and Demo.
                if (_userSuperAdmin is null)
                {
                    var customFields = new List<AuthSharedUserCustomFieldWithStringValueModel>
                    {
                        SharedAuthTestDataHelper.CreateCustomFieldValue_User_VP_Id("SuperAdmin_1234"),
                        SharedAuthTestDataHelper.CreateCustomFieldValue_User_TEST_Id("SuperAdmin_2345"),
                        SharedAuthTestDataHelper.CreateCustomFieldValue_User_DEMO_Id("SuperAdmin_3456"),
                    };
                    // It receives every role, every activity role claim and every tenant directly,
                    // and unlike the VP and multi-tenant users no AddBaseBehaviourToUser call
                    // follows.
                    var attributes = new UserTemplateAttributes
                    {
                        Roles = _authInMemoryAppBaseData.RolesGetAll(),

                        //add all base activity roles
                        Claims = _authInMemoryAppBaseData.GetAllActivitiesRoleClaims(),

                        //also add all tenant id's
                        TenantIds = SharedAuthTestDataHelper.GetTenant_All(),

                        //custom fields
                        CustomFields = customFields,
                    };

                    //to get super admin role, we need this template
                    _userSuperAdmin = SharedAuthTestDataHelper.CreateTemplateUser(new List<string> { "vpadmin" }, "Base Super Admin", "PelveTix_Auth_User_0001", attributes);
                }

                return _userSuperAdmin;
            }
        }

        public AddUpdateAuthInMemoryUserModel UserVPTenant
        {
            get
            {
                if (_userVpTenant is null)
                {
                    var customFields = new List<AuthSharedUserCustomFieldWithStringValueModel>
                    {
                        SharedAuthTestDataHelper.CreateCustomFieldValue_User_VP_Id("UserVP_1234"),
                    };

                    // Scoped to SystemAdmin in the FenteVia tenant only, with just the VP field
                    // value, the one field UserCustomFieldsGet returns for FenteVia.
                    var attributes = new UserTemplateAttributes
                    {
                        Roles = new List<AddUpdateAuthInMemoryRoleModel> { SharedAuthTestDataHelper.GetRole_SystemAdmin() },
                        TenantIds = new List<AuthTenantModel> { SharedAuthTestDataHelper.GetTenant_FenteVia() },

                        //custom fields
                        CustomFields = customFields,
                    };

                    // The user is stored in the cache before AddBaseBehaviourToUser runs, so the
                    // behaviour lands on the cached instance and, through the null guard, only
                    // once.
                    _userVpTenant = SharedAuthTestDataHelper.CreateTemplateUser(new List<string> { "vptenantuser" }, "Base VP User", "PelveTix_Auth_User_TEST9998", attributes);

                    //add base behaviour
                    _authInMemoryAppBaseData.AddBaseBehaviourToUser(_userVpTenant);
                }

                return _userVpTenant;
            }
        }

        public AddUpdateAuthInMemoryUserModel UserMultipleTenant
        {
            get
            {
                if (_userMultipleTenant is null)
                {
                    var customFields = new List<AuthSharedUserCustomFieldWithStringValueModel>
                    {
                        SharedAuthTestDataHelper.CreateCustomFieldValue_User_TEST_Id("SuperAdmin_2345"),
                        SharedAuthTestDataHelper.CreateCustomFieldValue_User_DEMO_Id("SuperAdmin_3456"),
                    };
                    // Holds the Test and Demo tenants with the TEST and DEMO field values, the two
                    // fields UserCustomFieldsGet returns for those tenants; FenteVia and its VP
                    // field are left out.
                    var attributes = new UserTemplateAttributes
                    {
                        Roles = new List<AddUpdateAuthInMemoryRoleModel> { SharedAuthTestDataHelper.GetRole_SystemAdmin() },
                        TenantIds = new List<AuthTenantModel> { SharedAuthTestDataHelper.GetTenant_Test(), SharedAuthTestDataHelper.GetTenant_Demo() },

                        //custom fields
                        CustomFields = customFields,
                    };

                    // As with the VP user, this instance is cached before AddBaseBehaviourToUser
                    // is called on it.
                    _userMultipleTenant = SharedAuthTestDataHelper.CreateTemplateUser(new List<string> { "multipletenantuser", "multitenantuser" }, "Base MultiTenant User", "PelveTix_Auth_User_TEST9997", attributes);

                    //add base behaviour
                    _authInMemoryAppBaseData.AddBaseBehaviourToUser(_userMultipleTenant);
                }

                return _userMultipleTenant;
            }
        }

        public AddUpdateAuthInMemoryUserModel UserNoAccess
        {
            get
            {
                if (_userNoAccess is null)
                {
                    // The only user built without the stored base data, so it can be read before
                    // Init; it gets no base behaviour.
                    var tenantIds = new List<AuthTenantModel> { SharedAuthTestDataHelper.GetTenant_Test(), SharedAuthTestDataHelper.GetTenant_Demo() };

                    // Uses the seven-argument CreateTemplateUser, supplying the Test and Demo
                    // tenant list and null for the other three arguments.
                    _userNoAccess = SharedAuthTestDataHelper.CreateTemplateUser(new List<string> { "noaccessuser", "noaccess" }, "Base NoAccess User", "PelveTix_Auth_User_TEST9996", null, null, tenantIds, null);
                }

                return _userNoAccess;
            }
        }

        public AddUpdateAuthInMemoryUserModel UserVPActiveDirectoryDeveloperUser
        {
            get
            {
                if (_userVPActiveDirectoryDeveloperUser is null)
                {
                    // Assigning an empty model first makes the field non-null, so the settings are
                    // read only once; if they do not qualify, that empty model stays cached.
                    _userVPActiveDirectoryDeveloperUser = new AddUpdateAuthInMemoryUserModel();

                    // The attributes are built before the settings check, so the base data is read
                    // even when no developer user results.
                    var attributes = new UserTemplateAttributes
                    {
                        Roles = _authInMemoryAppBaseData.RolesGetAll(),

                        //add all base activity roles
                        Claims = _authInMemoryAppBaseData.GetAllActivitiesRoleClaims(),

                        //also add all tenant id's
                        TenantIds = SharedAuthTestDataHelper.GetTenant_All(),
                    };
                    var settings = _authInMemoryAppBaseData.GetSettings();

                    // Both a non-empty user name list and a non-empty display name are required,
                    // and a null list makes Any throw ArgumentNullException; e.g. display name
                    // "Dev" yields "Base Dev", with the whole name list given to one user.
                    if (settings.DeveloperUserNameList.Any() && !string.IsNullOrEmpty(settings.DeveloperDisplayName))
                    {
                        //to get super admin role, we need this template
                        _userVPActiveDirectoryDeveloperUser = SharedAuthTestDataHelper.CreateTemplateUser(settings.DeveloperUserNameList, "Base " + settings.DeveloperDisplayName, "PelveTix_Auth_User_TEST9999", attributes);
                    }
                }

                return _userVPActiveDirectoryDeveloperUser;
            }
        }
    }
}
