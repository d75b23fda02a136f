/*
 * Supplies an empty set of in-memory auth test data for the Base module: no activity roles, no
 * users and no custom fields for any tenant, with each call returning a new empty list. It has the
 * same shape as BaseAuthInMemoryTestData, and reports its name as its class name through
 * reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Models;
using PelveTix.Shared.Core.Models.Auth.InMemory;

namespace PelveTix.Base.Core.Definitions.TestData
{
    public class BaseSampleAuthInMemoryTestData : IAuthInMemoryTestData, IConfigSortable
    {
        private IAuthInMemoryAppBaseData _authInMemoryAppBaseData;

        public string GetModuleName()
        {
            return "Base";
        }

        public string GetName()
        {
            return MethodBase.GetCurrentMethod()?.DeclaringType?.Name ?? "";
        }

        public double GetSortOrder()
        {
            // Returns 7 where BaseAuthInMemoryTestData returns 1; how the two are ordered depends
            // on the IConfigSortable consumer.
            return 7;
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
            var roleActivities = new List<AddUpdateAuthInMemoryActivityRolesModel>();

            return roleActivities;
        }

        public List<AddUpdateAuthInMemoryUserModel> UsersGet()
        {
            var users = new List<AddUpdateAuthInMemoryUserModel>();

            return users;
        }

        public List<AuthCustomFieldModel> UserCustomFieldsGet(string tenantId)
        {
            return new List<AuthCustomFieldModel>();
        }
    }
}
