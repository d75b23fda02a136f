/*
 * A sortable source of test data for the in-memory auth store. Init receives the app base data,
 * and the getters return activity-role links, users and a tenant's user custom fields.
 */
using System.Collections.Generic;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Models;
namespace PelveTix.Shared.Core.Models.Auth.InMemory
{
    public interface IAuthInMemoryTestData : IConfigSortable
    {
        void Init(IAuthInMemoryAppBaseData authInMemoryAppBaseData);
        List<AddUpdateAuthInMemoryActivityRolesModel> ActivityRolesGet();
        List<AddUpdateAuthInMemoryUserModel> UsersGet();
        List<AuthCustomFieldModel> UserCustomFieldsGet(string tenantId);
    }
}
