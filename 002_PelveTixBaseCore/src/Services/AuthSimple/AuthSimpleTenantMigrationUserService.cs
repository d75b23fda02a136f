/*
 * Moves auth simple users in and out of a tenant during tenant migration. Export picks users whose
 * tenant list holds only the active tenant and writes them into the specification with a blank
 * password and only their activity claims. Import reads that JSON back and adds or updates each
 * user, tying it to the active tenant alone. Delete removes the same single-tenant users, and
 * GetMigrationEntity reports a user count for the active tenant. All user reads and writes go
 * through the user service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Contract.SharedInterfaces;
using PelveTix.Base.Core.Data;
using PelveTix.Custom.Core.Definitions;
using PelveTix.Shared.Core.Models.TenantMigration;
using PelveTix.Shared.Core.Services;
using SharedIdHelper = PelveTix.Shared.Core.Helpers.SharedIdHelper;

namespace PelveTix.Base.Core.Services.AuthSimple;

public class AuthSimpleTenantMigrationUserService : ITenantMigrationEntityService
{
    private IStorage _storage;
    private IAuthContractJsonConverter _jsonConverter;
    private IAuthSimpleUserService _authSimpleUserService;
    private SharedIdHelper _idHelper;

    public AuthSimpleTenantMigrationUserService(IStorage storage, IAuthContractJsonConverter jsonConverter,
        IAuthSimpleUserService authSimpleUserService, SharedIdHelper idHelper)
    {
        _storage = storage;
        _jsonConverter = jsonConverter;
        _authSimpleUserService = authSimpleUserService;
        _idHelper = idHelper;
    }

    /// <summary>
    /// Name under which import messages are reported and the migration entity info is labelled.
    /// </summary>
    public string EntityName => _idHelper.GetName<BaseIdDefinition.AuthSimpleUser>();

    public TenantMigrationImportResult Import(string activeTenantId, string jsonData)
    {
        var result = new TenantMigrationImportResult();
        var usedEntityName = EntityName;

        // Any exception ends the import at that user: users handled before it are not rolled back
        // here, the error goes into the result, and "Finished importing" is not added.
        try
        {
            result.AddFriendlyMessage("Started importing", usedEntityName);

            var deserializedData = _jsonConverter.DeserializeObject<TenantMigrationSpecificationBaseModel>(jsonData);

            // With no AuthUsers in the data, nothing is written, but both the start and finish
            // messages are still recorded.
            if (deserializedData.AuthUsers != null)
            {
                // Existing users are read once before the loop, so two entries that share a new
                // UserId both go to AddUser.
                var existingUsers = _authSimpleUserService.GetAllUsers();
                // Imported users get the active tenant as their only tenant, whatever tenants they
                // had before.
                var activeTenantIds = new List<string>() { activeTenantId };
                foreach (var authUserToImport in deserializedData.AuthUsers)
                {
                    // Null roles and claims are replaced with empty lists so the ToList calls
                    // below don't throw.
                    if (authUserToImport.Roles == null)
                    {
                        authUserToImport.Roles = new List<Auth.Contract.Models.AuthSharedUserRoleModel>();
                    }

                    if (authUserToImport.AdditionalClaims == null)
                    {
                        authUserToImport.AdditionalClaims = new List<Auth.Contract.Models.AuthClaimModel>();
                    }
                    
                    // A user is matched by UserId only: a match is updated, otherwise the user is
                    // added, and either way it is set active.
                    if (!existingUsers.Any(x => x.UserId == authUserToImport.UserId))
                    {
                        _authSimpleUserService.AddUser(new()
                        {
                            UserId = authUserToImport.UserId,
                            UserName = authUserToImport.UserName,
                            Password = authUserToImport.Password,
                            HashedPassword = authUserToImport.HashedPassword,
                            FirstName = authUserToImport.FirstName,
                            LastName = authUserToImport.LastName,
                            IsActive = true,
                            TenantIds = activeTenantIds,
                            Roles = authUserToImport.Roles.ToList(),
                            AdditionalClaims = authUserToImport.AdditionalClaims.ToList()
                        });
                    }
                    else
                    {
                        _authSimpleUserService.UpdateUser(new()
                        {
                            UserId = authUserToImport.UserId,
                            UserName = authUserToImport.UserName,
                            Password = authUserToImport.Password,
                            HashedPassword = authUserToImport.HashedPassword,
                            FirstName = authUserToImport.FirstName,
                            LastName = authUserToImport.LastName,
                            IsActive = true,
                            TenantIds = activeTenantIds,
                            Roles = authUserToImport.Roles.ToList(),
                            AdditionalClaims = authUserToImport.AdditionalClaims.ToList()
                        });
                    }
                }
            }
        
            result.AddFriendlyMessage("Finished importing", usedEntityName);
        }
        catch (Exception ex)
        {
            result.AddException(ex, message: ex.Message, entityName: usedEntityName);
        }

        return result;
    }

    public void Export(string activeTenantId, TenantMigrationSpecificationBaseModel specification)
    {
        var usersToExport = new List<TenantMigrationSpecificationAuthUser>();
        var allUsers = _authSimpleUserService.GetAllUsers();
        foreach (var authUser in allUsers)
        {
            var authUserTenants = authUser.TenantIds;
            // Only users bound to exactly the active tenant are exported, so a user in tenants A
            // and B is skipped when exporting A.
            if (authUserTenants.Contains(activeTenantId) && authUserTenants.Count == 1)
            {
                if (authUser.Claims == null)
                {
                    authUser.Claims = new List<Auth.Contract.Models.AuthClaimModel>();
                }
                
                // Only claims whose Type is "activity" are kept, and they are exported as
                // AdditionalClaims, which Import reads back.
                var onlyActivityClaims = new List<Auth.Contract.Models.AuthClaimModel>();
                foreach (var claim in authUser.Claims)
                {
                    if (claim.Type == "activity")
                    {
                        onlyActivityClaims.Add(claim);
                    }
                }

                var toExport = new TenantMigrationSpecificationAuthUser()
                {
                    UserId = authUser.UserId,
                    UserName = authUser.UserNames[0],
                    Password = string.Empty,
                    HashedPassword = authUser.HashedPassword,
                    FirstName = authUser.FirstName,
                    LastName = authUser.LastName,
                    Roles = authUser.Roles,
                    AdditionalClaims = onlyActivityClaims
                };
                usersToExport.Add(toExport);
            }
        }

        // Replaces any AuthUsers the specification already held.
        specification.AuthUsers = usersToExport;
    }

    public bool Delete(string activeTenantId, bool softDelete = false)
    {
        var allUsers = _authSimpleUserService.GetAllUsers();
        foreach (var authUser in allUsers)
        {
            var authUserTenants = authUser.TenantIds;
            // Uses the same single-tenant filter as Export, so users shared with other tenants are
            // kept.
            if (authUserTenants.Contains(activeTenantId) && authUserTenants.Count == 1)
            {
                // Stops at the first failed delete and returns false; users deleted before it are
                // not restored.
                if (!_authSimpleUserService.DeleteUser(authUser.UserId, softDelete))
                {
                    return false;
                }
            }
        }
        return true;
    }

    public TenantMigrationEntityInfo GetMigrationEntity(string activeTenantId)
    {
        // Counts the users the service returns for the tenant that are not flagged multi-tenant,
        // which is a different test from the TenantIds count used by Export and Delete.
        var activeTenantUsers = _authSimpleUserService.GetUsersByTenantId(activeTenantId, true)
            .Where(x => x.IsMultiTenant == false).ToList();
        
        return new()
        {
            Name = EntityName,
            Description = "Auth Simple Users",
            Count = activeTenantUsers.Count
        };
    }
}
