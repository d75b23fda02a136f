/*
 * Builds and holds in-memory authorization data (tenants, roles, activities, activity-to-role
 * mappings, users and per-tenant user custom fields) in private lists. BaseMerge must run first:
 * it stores the config master and settings, then seeds two tenants, the roles and the activities.
 * The add methods for activity roles, users and custom fields validate their input and replace or
 * merge entries by key. Most getters hand out the live lists. AddBaseBehaviourToUser then enriches
 * a user with tenant claims and with activity claims, using the mappings added through
 * ActivityRolesAdd.
 */
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Models;
using PelveTix.Base.Core.Definitions.Master;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models.Auth.InMemory;

namespace PelveTix.Base.Core.Models.Auth.InMemory;

public class AuthInMemoryAppBaseData
{
    /// <summary>
    /// Both fields stay null until BaseMerge assigns them, so validation that reads the config
    /// master throws NullReferenceException if it runs before BaseMerge.
    /// </summary>
    private AppConfigDefinitionsMaster _appConfigDefinitionsMaster = null!;
    private AuthInMemorySettings _authInMemorySettings = null!;
    
    /// <summary>
    /// Entries keep insertion order, and lookups by id are linear scans with FirstOrDefault.
    /// </summary>
    private readonly List<AddUpdateAuthInMemoryTenantModel> _tenants = [];
    private readonly List<AddUpdateAuthInMemoryRoleModel> _roles = [];
    private readonly List<AddUpdateAuthInMemoryActivityModel> _activities = [];
    private readonly List<AddUpdateAuthInMemoryActivityRolesModel> _activityRoles = [];
    private readonly List<AddUpdateAuthInMemoryUserModel> _users = [];
    private readonly List<AddUpdateAuthInMemoryUserCustomFieldModel> _userCustomFields = [];
    
    /// <summary>
    /// Seeding order is tenants, then roles, then activities. TenantAdd, RoleAdd and ActivityAdd
    /// append without checking ids, so each call appends another full set.
    /// </summary>
    public void BaseMerge(AppConfigDefinitionsMaster appConfigDefinitionsMaster, AuthInMemorySettings authInMemorySettings)
    {
        _appConfigDefinitionsMaster = appConfigDefinitionsMaster;
        _authInMemorySettings = authInMemorySettings;
        
        AddAllTenants();
        AddAllRoles();
        AddAllActivities();
    }

    /// <summary>
    /// Returns whatever BaseMerge stored, which is null before BaseMerge runs.
    /// </summary>
    public AuthInMemorySettings GetSettings()
    {
        return _authInMemorySettings;
    }

    #region Tenants
    /// <summary>
    /// Add new tenant
    /// </summary>
    public void TenantAdd(AddUpdateAuthInMemoryTenantModel tenant)
    {
        // Appends with no validation or duplicate check, unlike the activity-role, user and
        // custom-field adds.
        _tenants.Add(tenant);
    }
    
    /// <summary>
    /// Get all tenants
    /// </summary>
    public List<AddUpdateAuthInMemoryTenantModel> TenantsGetAll()
    {
        // Returns the backing list itself, so changes a caller makes to it change the stored
        // tenants.
        return _tenants;
    }
    # endregion

    #region Roles
    /// <summary>
    /// Add new role
    /// </summary>
    public void RoleAdd(AddUpdateAuthInMemoryRoleModel role)
    {
        _roles.Add(role);
    }
    
    /// <summary>
    /// Get all roles
    /// </summary>
    public List<AddUpdateAuthInMemoryRoleModel> RolesGetAll()
    {
        return _roles;
    }

    # endregion

    #region Activities
    /// <summary>
    /// Add new activity
    /// </summary>
    public void ActivityAdd(AddUpdateAuthInMemoryActivityModel activity)
    {
        _activities.Add(activity);
    }
    
    /// <summary>
    /// Get all activities
    /// </summary>
    public List<AddUpdateAuthInMemoryActivityModel> ActivitiesGetAll()
    {
        return _activities;
    }
    # endregion

    #region ActivitiesRoles

    /// <summary>
    /// Add activity roles
    /// </summary>
    public void ActivityRolesAdd(AddUpdateAuthInMemoryActivityRolesModel activityRoles)
    {
        // Validation throws CustomValidationException before any state changes, so rejected input
        // leaves _activityRoles untouched.
        ValidateAddActivityRoles(activityRoles);
        
        // Existing activity roles for the activity
        var activityRolesExisting = _activityRoles.FirstOrDefault(x => x.ActivityId == activityRoles.ActivityId);
        // At most one entry per ActivityId is kept. For example, suppose the stored entry for
        // activity A has [r1, r2] and the incoming entry has [r2, r3]. The stored entry is
        // removed, r1 is appended to the incoming list to give [r2, r3, r1], and the incoming
        // object is stored.
        if (activityRolesExisting is not null)
        {
            // Merge roles
            var existingRoles = activityRolesExisting.RoleIds;
            // Remove existing activity roles
            _activityRoles.Remove(activityRolesExisting);
            foreach (var roleId in existingRoles)
            {
                // Duplicates are checked only against the incoming list. Repeats already inside
                // the incoming RoleIds are left as they are.
                if (!activityRoles.RoleIds.Any(x => x == roleId))
                {
                    activityRoles.RoleIds.Add(roleId);
                }
            }
        }
        // New and merged entries both go to the end of the list. The passed object itself is
        // stored, so later changes to it by the caller show up here.
        _activityRoles.Add(activityRoles);
    }
    
    /// <summary>
    /// Get all activity roles
    /// </summary>
    public List<AddUpdateAuthInMemoryActivityRolesModel> ActivityRolesGetAll()
    {
        return _activityRoles;
    }

    #endregion

    #region Users
    /// <summary>
    /// Users are keyed by UserId, and a repeat replaces the whole stored object with no merging of
    /// accounts or claims. The replacement moves to the end of the list.
    /// </summary>
    public void UserAdd(AddUpdateAuthInMemoryUserModel user)
    {
        ValidateAddUser(user);
        
        var userExisting = _users.FirstOrDefault(x => x.UserId == user.UserId);
        if (userExisting is not null)
        {
            // Replace the existing user
            _users.Remove(userExisting);
        }
        _users.Add(user);
    }
    
    /// <summary>
    /// Returns the live user list, not a copy.
    /// </summary>
    public List<AddUpdateAuthInMemoryUserModel> UsersGetAll()
    {
        return _users;
    }
    #endregion

    #region UserCustomFields
    /// <summary>
    /// Entries are keyed by the combination of tenant id, CustomFieldId and CustomFieldEntityId. A
    /// new wrapper is created only when no stored entry matches that key.
    /// </summary>
    public void UserCustomFieldAdd(AuthCustomFieldModel getUserCustomField, string tenantId)
    {
        ValidateAddUserCustomFields(getUserCustomField, tenantId);
        
        var userCustomFieldExisting = _userCustomFields.FirstOrDefault(x => x.TenantId == tenantId && x.CustomFieldModel.CustomFieldId == getUserCustomField.CustomFieldId && x.CustomFieldModel.CustomFieldEntityId == getUserCustomField.CustomFieldEntityId);
        // Merge
        if (userCustomFieldExisting is null)
        {
            // Add
            userCustomFieldExisting = new AddUpdateAuthInMemoryUserCustomFieldModel
            {
                CustomFieldModel = getUserCustomField,
                TenantId = tenantId,
            };
        }
        else
        {
            // Remove
            _userCustomFields.Remove(userCustomFieldExisting);
        }
        // Add
        _userCustomFields.Add(userCustomFieldExisting);
    }
    
    public List<AuthCustomFieldModel> UserCustomFieldsGetAll(string tenantId)
    {
        // Returns a new list filtered by tenant. The custom field models in it are the same
        // instances that are stored.
        return _userCustomFields.Where(x => x.TenantId == tenantId).Select(x => x.CustomFieldModel).ToList();
    }
    #endregion
    
    #region ModificationsToUsers
    /// <summary>
    /// Adds all the behaviour to the users
    /// </summary>
    public void AddBaseBehaviourToUser(AddUpdateAuthInMemoryUserModel user)
    {
        // Activity claims come from the mappings in _activityRoles, so ActivityRolesAdd calls must
        // come before this to have any effect.
        AddTenantUserClaims(user);
        AddActivitiesRoleClaimsFromRoleIds(user);
    }
    
    /// <summary>
    /// Add tid UserClaims of the test tenant to every account that has no tid UserClaim
    /// </summary>
    public void AddTenantUserClaims(AddUpdateAuthInMemoryUserModel user)
    {
        foreach (var acc in user.Accounts)
        {
            // The double negation skips any account that already has a "tid" claim, so only
            // accounts without one receive the test tenant. A user that passed ValidateAddUser
            // already has a "tid" claim in every account.
            if (!acc.UserClaims.All(x => x.Type != "tid")) continue;
            
            // Every account without a tenant claim is assigned to the test tenant from
            // TenantDefinitions.
            var claims = GetUserClaimsTenantType(TenantDefinitions.GetTestTenant().TenantId, TenantDefinitions.GetTestTenant().Name);
            acc.UserClaims.AddRange(claims);
        }
    }

    public IEnumerable<AddUpdateAuthInMemoryClaimModel> GetUserClaimsTenantType(string tenantId, string tenantName)
    {
        // Serializes a TenantInfo holding the id and the optional name into a JSON claim value. A
        // new converter and helper are built on each call.
        var t = new TenantInfoHelper(PelveTix.Shared.Core.SharedImplementations.AuthContract.AuthContractJsonConverterFactory.Create()).CreateTenantInfoClaimValueJsonFromObject(new TenantInfo
        {
            // Required
            Id = tenantId,
            
            // Optional
            Name = tenantName
        });
        
        // Returns two claims: "tid" holds the raw tenant id, and "tidinfo" holds the JSON built
        // above.
        return new List<AddUpdateAuthInMemoryClaimModel>
        {
            new()
            {
                Type = "tid",
                Value = tenantId
            },
            new()
            {
                Type = "tidinfo",
                Value = t
            }
        };
    }
    
    public void AddActivitiesRoleClaimsFromRoleIds(AddUpdateAuthInMemoryUserModel user)
    {
        // Runs only for users with no role claims yet and at least one role. A user with any
        // pre-set RoleClaims is left unchanged, even if those claims are incomplete.
        if (user.RoleClaims.Count == 0 && user.Roles.Count > 0)
        {
            foreach (var activityRole in ActivityRolesGetAll())
            {
                foreach (var roleId in activityRole.RoleIds)
                {
                    // First throws InvalidOperationException if the mapping's activity is missing
                    // from the list seeded by BaseMerge. ActivityRolesAdd checked that id against
                    // the activities from the files instead. The lookup repeats once per role id.
                    var activity = ActivitiesGetAll().First(x => x.Id == activityRole.ActivityId);
                    // For example, take a user with roles r1 and r2 and activity A mapped to [r1,
                    // r2]. r1 adds one "activity" claim carrying A's ClaimValue. When r2 matches,
                    // the duplicate check below skips it.
                    if (user.Roles.Any(x => x.Id == roleId))
                    {
                        var authorizationClaim = new AddUpdateAuthInMemoryClaimModel
                        {
                            Type = "activity",
                            Value = activity.ClaimValue
                        };
                        // Prevents the same activity claim value from appearing twice when several
                        // of the user's roles map to one activity or activities share a
                        // ClaimValue.
                        if (!user.RoleClaims.Any(x => x.Type == authorizationClaim.Type && x.Value == authorizationClaim.Value))
                        {
                            user.RoleClaims.Add(authorizationClaim);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds one "activity" claim per stored activity, whatever its roles or Active flag.
    /// Duplicate ClaimValues yield duplicate claims.
    /// </summary>
    public List<AddUpdateAuthInMemoryClaimModel> GetAllActivitiesRoleClaims()
    {
        var claims = new List<AddUpdateAuthInMemoryClaimModel>();
        foreach (var role in ActivitiesGetAll())
        {
            var claim = new AddUpdateAuthInMemoryClaimModel { Type = "activity", Value = role.ClaimValue };
            claims.Add(claim);   
        }
        return claims;
    }
    #endregion

    #region Helper methods
    /// <summary>
    /// Add all tenants:
    ///  1. Real Tenant
    ///  2. Void Tenant (we call it Void because it serves "any tenant" - so a ? pointer)
    /// </summary>
    private void AddAllTenants()
    {
        // Real tenant
        var adminTenant = new AddUpdateAuthInMemoryTenantModel
        {
            Id = TenantDefinitions.GetTestTenant().TenantId,
            Name = TenantDefinitions.GetTestTenant().Name
        };
        // The test tenant is added first, so it comes first in TenantsGetAll.
        TenantAdd(adminTenant);
        
        // Tenant for void-pointer
        var voidPointerTenant = new AddUpdateAuthInMemoryTenantModel
        {
            Id = TenantDefinitions.GetVoidPointerTenant().TenantId,
            Name = TenantDefinitions.GetVoidPointerTenant().Name
        };
        // The void-pointer tenant is added second, after the test tenant.
        TenantAdd(voidPointerTenant);
    }
    
    private void AddAllRoles()
    {
        // Roles seeded here come from GetAllRoles, while validation checks ids against
        // GetAllRolesFromFiles.
        var allRoles = _appConfigDefinitionsMaster.GetAllRoles();
        foreach (RoleConfig roleConfig in allRoles)
        {
            var addUpdateAuthInMemoryRoleModel = new AddUpdateAuthInMemoryRoleModel
            {
                Id = roleConfig.RoleId,
                Name = roleConfig.Name
            };
            RoleAdd(addUpdateAuthInMemoryRoleModel);
        }
    }
    
    private void AddAllActivities()
    {
        // Activities seeded here come from GetAllActivities, while validation checks ids against
        // GetAllActivitiesFromFiles.
        var allActivities = _appConfigDefinitionsMaster.GetAllActivities();
        foreach (ActivityConfig activityConfig in allActivities)
        {
            var addUpdateAuthInMemoryActivityModel = new AddUpdateAuthInMemoryActivityModel
            {
                Id = activityConfig.ActivityId,
                SortOrder = activityConfig.SortOrder,
                Name = activityConfig.Name,
                ClaimValue = activityConfig.ClaimValue,
                Active = activityConfig.Active,
                Description = activityConfig.Description
                
            };
            ActivityAdd(addUpdateAuthInMemoryActivityModel);
        }
    }
    
    /// <summary>
    /// A null user throws at once because the later checks dereference it. Otherwise all problems
    /// are collected and thrown together, so the caller sees every missing field in one exception.
    /// </summary>
    private void ValidateAddUser(AddUpdateAuthInMemoryUserModel user)
    {
        if (user is null)
        {
            throw new CustomValidationException("Error validating user since user object is null!");
        }

        var errors = new List<string>();
        if (string.IsNullOrEmpty(user.UserId))
        {
            errors.Add("UserId is missing!");
        }
        if (string.IsNullOrEmpty(user.DisplayName))
        {
            errors.Add("DisplayName is missing!");
        }
        if (string.IsNullOrEmpty(user.FirstName))
        {
            errors.Add("FirstName is missing!");
        }
        if (user.Accounts is null || user.Accounts.Count == 0)
        {
            errors.Add("User must have at least one account!");
        }
        else
        {
            // Per-account messages carry no account index, so two bad accounts give repeated
            // identical messages.
            foreach (AddUpdateAuthInMemoryUserAccountModel userAccount in user.Accounts)
            {
                if (string.IsNullOrEmpty(userAccount.AccountId))
                {
                    errors.Add("AccountId is missing!");
                }
                if (string.IsNullOrEmpty(userAccount.UserName))
                {
                    errors.Add("UserName is missing!");
                }
                if (string.IsNullOrEmpty(userAccount.TestPassword))
                {
                    errors.Add("TestPassword is missing!");
                }
                if (userAccount.UserClaims is null || userAccount.UserClaims.Count == 0)
                {
                    errors.Add("User must have at least one user claim!");
                }
                else
                {
                    // Each account must hold at least one claim of type "tid". AddTenantUserClaims
                    // relies on the same type string.
                    if (userAccount.UserClaims.All(x => x.Type != "tid"))
                    {
                        errors.Add("User has no UserClaim with Tenant-type: tid");
                    }
                }
            } 
        }
        
        if (errors.Any())
        {
            throw new CustomValidationException("Error validating user with userId: " + user.UserId, errors);
        }
    }
    
    /// <summary>
    /// This follows the same pattern as ValidateAddUser: a null argument throws at once, and
    /// otherwise every error is gathered and thrown in a single CustomValidationException.
    /// </summary>
    private void ValidateAddActivityRoles(AddUpdateAuthInMemoryActivityRolesModel activityRoles)
    {
        if (activityRoles is null)
        {
            throw new CustomValidationException("Error validating activityRoles since activityRoles object is null!");
        }

        var errors = new List<string>();
        if (string.IsNullOrEmpty(activityRoles.ActivityId))
        {
            errors.Add("ActivityId is missing!");
        }
        else
        {
            // The activity id must appear among the activities read from the files. That list is
            // rebuilt on every call.
            if (ActivitiesGetAllFromFiles().All(x => x.Id != activityRoles.ActivityId))
            {
                errors.Add("Activity is not in the total list of all activities! ActivityId: " + activityRoles.ActivityId);
            }
        }
        // Both a null and an empty RoleIds list are rejected, since ActivityRolesAdd iterates and
        // merges into this list.
        if (activityRoles.RoleIds is null || activityRoles.RoleIds!.Count == 0)
        {
            errors.Add("ActivityRoles must have at least one roleId!");
        }
        else
        {
            foreach (var roleId in activityRoles.RoleIds)
            {
                // The role list from the files is rebuilt once per role id. If the files yield no
                // roles, All is true on the empty list, so every role id is reported.
                if (RolesGetAllFromFiles().All(x => x.Id != roleId))
                {
                    errors.Add("Role is not in the total list of all roles! RoleId: " + roleId);
                }
            }
        }
        
        if (errors.Any())
        {
            throw new CustomValidationException("Error validating activityRoles!", errors);
        }
    }
    
    private void ValidateAddUserCustomFields(AuthCustomFieldModel getUserCustomField, string tenantId)
    {
        if (getUserCustomField is null)
        {
            throw new CustomValidationException("Error validating User Custom Fields object since it is null!");
        }
        
        var errors = new List<string>();
        // An empty tenant id is rejected because UserCustomFieldsGetAll filters on it and entries
        // are keyed by it.
        if (string.IsNullOrEmpty(tenantId))
        {
            errors.Add("TenantId is missing!");
        }
        if (string.IsNullOrEmpty(getUserCustomField.CustomFieldEntityId))
        {
            errors.Add("CustomFieldEntityId is missing!");
        }
        if (string.IsNullOrEmpty(getUserCustomField.CustomFieldId))
        {
            errors.Add("CustomFieldId is missing!");
        }
        if (errors.Any())
        {
            throw new CustomValidationException("Error validating user custom fields!", errors);
        }
    }
    
    /// <summary>
    /// Return an empty list if no roles are found in the files
    /// </summary>
    private IEnumerable<AddUpdateAuthInMemoryRoleModel> RolesGetAllFromFiles()
    {
        // Converts the role configs from the files into role models. A null result from the config
        // master becomes an empty list, which makes every id fail the validation lookup.
        var list = new List<AddUpdateAuthInMemoryRoleModel>();
        var appRolesFromFileConfigs = _appConfigDefinitionsMaster.GetAllRolesFromFiles(); 
        if (appRolesFromFileConfigs is not null)
        {
            foreach (RoleConfig roleConfig in appRolesFromFileConfigs!)
            {
                var addUpdateAuthInMemoryRoleModel = new AddUpdateAuthInMemoryRoleModel
                {
                    Id = roleConfig.RoleId,
                    Name = roleConfig.Name
                };
                list.Add(addUpdateAuthInMemoryRoleModel);

            }
        }
        return list;
    }
    
    /// <summary>
    /// Return an empty list if no activities are found in the files
    /// </summary>
    private IEnumerable<AddUpdateAuthInMemoryActivityModel> ActivitiesGetAllFromFiles()
    {
        var list = new List<AddUpdateAuthInMemoryActivityModel>();
        // Same conversion for activities, mapping the same fields as AddAllActivities. A null
        // result from the config master gives an empty list.
        var appActivitiesFromFileConfigs = _appConfigDefinitionsMaster.GetAllActivitiesFromFiles(); 
        if (appActivitiesFromFileConfigs is not null)
        {
            foreach (ActivityConfig activityConfig in appActivitiesFromFileConfigs!)
            {
                var addUpdateAuthInMemoryActivityModel = new AddUpdateAuthInMemoryActivityModel
                {
                    Id = activityConfig.ActivityId,
                    SortOrder = activityConfig.SortOrder,
                    Name = activityConfig.Name,
                    ClaimValue = activityConfig.ClaimValue,
                    Active = activityConfig.Active,
                    Description = activityConfig.Description
                };
                list.Add(addUpdateAuthInMemoryActivityModel);
            }  
        }
        return list;
    }
    #endregion
}
