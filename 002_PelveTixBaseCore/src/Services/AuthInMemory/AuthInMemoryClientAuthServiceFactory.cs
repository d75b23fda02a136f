using PelveTix.Auth.Client.Code.ApiClients.InMemory.Models;
using PelveTix.Auth.Client.Code.InMemory;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.Models;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Models.Auth.InMemory;

namespace PelveTix.Base.Core.Services.AuthInMemory;

/// <summary>
/// Builds the auth server's sync API held in memory from the in-memory auth data: its tenants and
/// those its users belong to ("tid" claims), its users with their tenants, roles, accounts and
/// custom field values, and the application once for each tenant, with its roles. All of it counts
/// as changed when built, so a first sync takes all of it and a later one nothing.
/// </summary>
public static class AuthInMemoryClientAuthServiceFactory
{
    public static InMemoryClientAuthService Create(IAuthInMemoryAppBaseData authInMemoryAppBaseData, ApplicationConfig application)
    {
        var now = DateTime.UtcNow;
        var client = new InMemoryClientAuthService();
        // The test data's own tenant list names the tenants that the in-memory tenants don't.
        var tenantNames = new Dictionary<string, string>();
        foreach (var tenant in authInMemoryAppBaseData.TenantsGetAll().Select(x => new AuthTenantModel { TenantId = x.Id, Name = x.Name })
                     .Concat(SharedAuthTestDataHelper.GetTenant_All()))
        {
            tenantNames.TryAdd(tenant.TenantId, tenant.Name);
        }

        foreach (var user in authInMemoryAppBaseData.UsersGetAll())
        {
            var tenantIds = user.Accounts.SelectMany(x => x.UserClaims).Where(x => x.Type == "tid").Select(x => x.Value).Distinct().ToList();
            tenantIds.ForEach(x => tenantNames.TryAdd(x, x));
            client.Users.Add(new AuthUserSyncModel
            {
                UserId = user.UserId,
                DisplayName = user.DisplayName,
                ModifiedUtc = now,
                Detail = new AuthUserDetailModel { FirstName = user.FirstName, LastName = user.LastName },
                Tenants = tenantIds.Select(x => new AuthTenantModel { TenantId = x, Name = tenantNames[x], CreatedUtc = now, ModifiedUtc = now }).ToList(),
                Roles = user.Roles.Select(x => new AuthRoleSyncModel { RoleId = x.Id, Name = x.Name, RoleEntities = [] }).ToList(),
                Accounts = user.Accounts.Select(x => new AuthAccountBaseModel { AccountId = x.AccountId, Username = x.UserName, AccountType = user.AccountType, CreatedUtc = now, ModifiedUtc = now }).ToList(),
                CustomFieldValues = user.CustomFieldWithStringValueModels.Select(x => new AuthCustomFieldValueSyncModel { CustomFieldId = x.CustomFieldId, Value = x.Value, TenantId = x.TenantId }).ToList(),
            });
        }

        foreach (var tenant in tenantNames)
        {
            client.Tenants.Add(new InMemoryTenantModel { TenantId = tenant.Key, TenantName = tenant.Value });
            client.Applications.Add(new AuthApplicationSyncModel
            {
                ApplicationId = application.ApplicationId,
                Name = application.Name,
                TenantId = tenant.Key,
                Roles = application.Roles.Select(x => new AuthApplicationRoleSyncModel { RoleId = x.RoleId, Name = x.Name }).ToList(),
                RoleIds = application.Roles.Select(x => x.RoleId).ToList(),
            });
        }

        return client;
    }
}
