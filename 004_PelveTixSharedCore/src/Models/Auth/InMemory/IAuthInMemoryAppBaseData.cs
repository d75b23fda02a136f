/*
 * Source of the in-memory auth base data: its settings, and full lists of tenants, roles,
 * activities, activity-role links, users and one tenant's user custom fields. It also builds
 * claims, either from all activities and roles or from a tenant's id and name, and it can add a
 * user or give a user model the base behaviour.
 */
using System.Collections.Generic;
using PelveTix.Auth.Contract.Models;
using PelveTix.Shared.Core.Configuration;

namespace PelveTix.Shared.Core.Models.Auth.InMemory
{
    public interface IAuthInMemoryAppBaseData
    {
        AuthInMemorySettings GetSettings();
        List<AddUpdateAuthInMemoryTenantModel> TenantsGetAll();
        List<AddUpdateAuthInMemoryRoleModel> RolesGetAll();
        List<AddUpdateAuthInMemoryActivityModel> ActivitiesGetAll();
        List<AddUpdateAuthInMemoryActivityRolesModel> ActivityRolesGetAll();
        List<AddUpdateAuthInMemoryUserModel> UsersGetAll();
        List<AuthCustomFieldModel> UserCustomFieldsGetAll(string tenantId);
        void AddBaseBehaviourToUser(AddUpdateAuthInMemoryUserModel user);
        List<AddUpdateAuthInMemoryClaimModel> GetAllActivitiesRoleClaims();
        IEnumerable<AddUpdateAuthInMemoryClaimModel> GetUserClaimsTenantType(string tenantId, string tenantName);
        void UserAdd(AddUpdateAuthInMemoryUserModel user);
    }
}
