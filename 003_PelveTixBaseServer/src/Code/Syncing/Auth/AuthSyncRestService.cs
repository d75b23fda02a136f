/*
 * Pulls users, tenants, groups and applications from the remote auth API through
 * IClientAuthService and writes them into local storage through the matching sync services, and
 * also starts the person sync. The user, tenant and group syncs are incremental: each reads the
 * newest local modified timestamp from IAuthSyncUserService and sends it as ModifiedUtcDate. Each
 * request also carries the allowed tenant ids, a Take value and the ClientId of the sync API
 * client from ApplicationConfig. Each Sync method catches any exception, logs it and returns
 * false, and returns true on success. A missing remote modified date is replaced with a fixed 1
 * January 1900 value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Client.Code.ApiClients;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.SyncParams;
using PelveTix.Base.Core.Services.AuthSync;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Services.AuthSync;
using PelveTix.Shared.Core.Models.AuthSync;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Shared.Core.Models.Auth;

namespace PelveTix.Base.Server.Code.Syncing.Auth
{
    /// <summary>
    /// Service for synchronizing data from remote Auth REST service to local database.
    /// </summary>
    public class AuthSyncRestService : IAuthSyncService
    {
        /// <summary>
        /// The remote source of every record these methods sync; each sync method makes one request
        /// to it per call.
        /// </summary>
        private readonly IClientAuthService _clientAuthService;
        /// <summary>
        /// Used for users and also to read the newest local tenant and group timestamps and the
        /// custom field ids requested for both users and groups.
        /// </summary>
        private readonly IAuthSyncUserService _authSyncUserService;
        private readonly AuthSyncTenantService _authSyncTenantService;
        private readonly AuthSyncGroupService _authSyncGroupService;
        private readonly AuthSyncApplicationService _authSyncApplicationService;
        private readonly AuthSyncPersonService _authSyncPersonService;
        private readonly ILogger _logger;
        /// <summary>
        /// Supplies the sync API client whose ClientId is attached to every request built below.
        /// </summary>
        private readonly ApplicationConfig _applicationConfig;

        /// <summary>
        /// Only stores the dependencies and does no checks, so a missing dependency only shows up
        /// later inside a sync method's try block, where it is logged and turned into a false
        /// result.
        /// </summary>
        public AuthSyncRestService(IClientAuthService clientAuthService, ILogger<AuthSyncRestService> logger, IAuthSyncUserService authSyncUserService, AuthSyncTenantService authSyncTenantService,
            AuthSyncGroupService authSyncGroupService, AuthSyncApplicationService authSyncApplicationService, AuthSyncPersonService authSyncPersonService,
            ApplicationConfig applicationConfig)
        {
            _clientAuthService = clientAuthService;
            _authSyncUserService = authSyncUserService;
            _authSyncTenantService = authSyncTenantService;
            _authSyncGroupService = authSyncGroupService;
            _authSyncApplicationService = authSyncApplicationService;
            _authSyncPersonService = authSyncPersonService;
            _logger = logger;
            _applicationConfig = applicationConfig;
        }

        /// <summary>
        /// Fetches users changed since the newest locally stored user, fills in missing
        /// collections, maps each one to the shared add/update model and saves it. Returns true
        /// even when nothing changed, and false after logging if any step throws.
        /// </summary>
        public bool SyncUsers(List<string> tenantIds)
        {
            try
            {
                // Acts as the watermark, so only users modified after the last synced change
                // should come back.
                var latestModified = _authSyncUserService.GetLatestUserModifiedUtc();
                _logger.LogDebug($"Latest modified date is: {latestModified} (UTC)");
                // These ids are sent so the response includes values for exactly these custom
                // fields. They are mapped below without further filtering.
                var customFields = _authSyncUserService.GetUserCustomFieldsToSync();
                _logger.LogDebug($"Amount of custom fields to sync: {customFields.Count}");
                var appApiClient = _applicationConfig.GetApplicationSyncApiClient();

                var usersSyncParams = new UsersSyncParams()
                {
                    TenantIds = tenantIds,
                    ModifiedUtcDate = latestModified,
                    Take = 500,
                    CustomFieldIds = customFields,
                    ClientId = appApiClient.ClientId
                };

                var users = _clientAuthService.GetUsersSync(usersSyncParams);

                // Materialized once so the count in the log and the loop below do not enumerate
                // the remote result twice.
                var result = users.ToList();
                
                _logger.LogDebug($"Amount of modified users to sync: {result.Count()}, TenantIds: {string.Join(", ", tenantIds)}");

                // Every nullable part of the user is replaced with an empty value before mapping,
                // because the Select calls below would throw on a null collection. A missing
                // Detail makes name, email and phone fields take their default values rather than
                // failing the whole sync.
                foreach (var user in result)
                {
                    if (user.Detail == null)
                    {
                        user.Detail = new AuthUserDetailModel();
                    }

                    if (user.Tenants == null)
                    {
                        user.Tenants = new List<AuthTenantModel>();
                    }

                    if (user.Groups == null)
                    {
                        user.Groups = new List<AuthGroupListSyncModel>();
                    }

                    if (user.Roles == null)
                    {
                        user.Roles = new List<AuthRoleSyncModel>();
                    }

                    if (user.CustomFieldValues == null)
                    {
                        user.CustomFieldValues = new List<AuthCustomFieldValueSyncModel>();
                    }

                    if (user.Accounts == null)
                    {
                        user.Accounts = new List<AuthAccountBaseModel>();   
                    }
                    
                    // Role entities are defaulted only after Roles itself is guaranteed non-null.
                    // The nested Select on RoleEntities depends on this.
                    foreach (var role in user.Roles)
                    {
                        if (role.RoleEntities == null)
                        {
                            role.RoleEntities = new List<AuthRoleEntitySyncModel>();
                        }
                    }

                    // This sentinel is applied to the user and to its tenants, groups and accounts
                    // whenever their ModifiedUtc is null. For example, a user with no ModifiedUtc
                    // is saved with 1900-01-01, which compares earlier than any real timestamp.
                    DateTime nullModifiedDate = GetDateWhenNullModifiedDate();
                    
                    // Roles and role entities carry no dates, so the sentinel is not used for
                    // them. Account Username is copied into UserName.
                    var sharedAddUser = new AuthSharedAddUpdateUserModel()
                    {
                        UserId = user.UserId,
                        DisplayName = user.DisplayName,
                        FirstName = user.Detail.FirstName,
                        LastName = user.Detail.LastName,
                        Email = user.Detail.Email,
                        OtherEmail = user.Detail.OtherEmail,
                        MainPhone = user.Detail.MainPhone,
                        WorkPhone = user.Detail.WorkPhone,
                        ModifiedUtc = user.ModifiedUtc ?? nullModifiedDate,
                        DeletedUtc = user.DeletedUtc,
                        Tenants = user.Tenants.Select(x => new AuthSharedTenantModel()
                        {
                            Name = x.Name,
                            TenantId = x.TenantId,
                            CreatedUtc = x.CreatedUtc,
                            ModifiedUtc = x.ModifiedUtc ?? nullModifiedDate
                        }).ToList(),
                        Groups = user.Groups.Select(x => new AuthSharedGroupModel()
                        {
                            GroupId = x.GroupId,
                            Name = x.Name,
                            TenantId = x.TenantId,
                            CreatedUtc = x.CreatedUtc,
                            ModifiedUtc = x.ModifiedUtc ?? nullModifiedDate
                        }).ToList(),
                        Roles = user.Roles.Select(x => new AuthSharedRoleModel()
                        {
                            RoleId = x.RoleId,
                            Name = x.Name,
                            IsEntityRole = x.IsEntityRole,
                            RoleEntities = x.RoleEntities.Select(y => new AuthSharedRoleEntityModel()
                            {
                                Name = y.Name,
                                EntityId = y.EntityId,
                            }).ToList(),
                        }).ToList(),
                        Accounts = user.Accounts.Select(x => new AuthSharedUserSyncAccountModel()
                        {
                            AccountId = x.AccountId,
                            UserName = x.Username,
                            AccountType = x.AccountType,
                            CreatedUtc = x.CreatedUtc,
                            ModifiedUtc = x.ModifiedUtc ?? nullModifiedDate
                        }).ToList(),
                        CustomFieldValues = user.CustomFieldValues.Select(x => new AuthSharedCustomFieldValueModel()
                        {
                            CustomFieldId = x.CustomFieldId,
                            Value = x.Value,
                            TenantId = x.TenantId
                        }).ToList()
                    };

                    // Users are saved one at a time. If one save throws, the loop stops at that
                    // user, the method returns false, and users handled before it are not
                    // revisited in this call.
                    _authSyncUserService.AddOrUpdate(sharedAddUser);
                }

                // Reached only when every returned user was mapped and saved without an exception.
                return true;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to sync users!");
            }

            // Reached only through the catch block.
            return false;
        }

        /// <summary>
        /// Incremental tenant sync. Its watermark also comes from the user sync service, and its
        /// request uses a Take of 200.
        /// </summary>
        public bool SyncTenants(List<string> allowedTenantIds)
        {
            try
            {
                var latestModified = _authSyncUserService.GetLatestTenantModifiedUtc();
                var appApiClient = _applicationConfig.GetApplicationSyncApiClient();
                
                var tenantsSyncParams = new TenantsSyncParams()
                {
                    TenantIds = allowedTenantIds,
                    ModifiedUtcDate = latestModified,
                    Take = 200,
                    ClientId = appApiClient.ClientId
                };
                
                var users = _clientAuthService.GetTenantSync(tenantsSyncParams);

                // Logs the requested tenant ids rather than the count of tenants returned.
                _logger.LogDebug($"Modified tenant to sync with TenantIds: " + string.Join(", ", allowedTenantIds));

                // A null response is treated as nothing to sync and still yields true.
                // Applications and groups return false for null instead.
                if (users != null)
                {
                    foreach (var tenant in users)
                    {
                        // Evaluated per tenant, but it always yields the same 1900-01-01 value,
                        // which stands in for a missing ModifiedUtc.
                        var nullDate = GetDateWhenNullModifiedDate();
                        _authSyncTenantService.AddOrUpdate(new TenantAddUpdateSaveParams()
                        {
                            TenantId = tenant.TenantId,
                            Name = tenant.Name,
                            ModifiedUtc = tenant.ModifiedUtc?? nullDate,
                            DeletedUtc = tenant.DeletedUtc
                        });
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to sync tenants!");
            }

            return false;
        }
        

        /// <summary>
        /// Sends no modified date and no Take, so every call requests the full application list for
        /// the allowed tenants. A null response returns false.
        /// </summary>
        public bool SyncApplications(List<string> allowedTenantIds)
        {
            try
            {
                var appApiClient = _applicationConfig.GetApplicationSyncApiClient();
                var applicationSyncParams = new ApplicationSyncParams()
                {
                    TenantIds = allowedTenantIds,
                    ClientId = appApiClient.ClientId
                };
                
                var applications = _clientAuthService.GetApplicationsSync(applicationSyncParams);

                if (applications == null)
                {
                    return false;
                }
                
                // Defaulting Roles here means the null-conditional Select in the mapping below
                // always receives a list. An application without roles is therefore saved with an
                // empty role list, not a null one.
                foreach (var application in applications)
                {
                    if (application.Roles == null)
                    {
                        application.Roles = new List<AuthApplicationRoleSyncModel>();
                    }

                    if (application.RoleIds == null)
                    {
                        application.RoleIds = new List<string>();
                    }
                }

                // All applications are saved in one AddOrUpdateList call rather than item by item
                // as users, tenants and groups are. Only role ids and names are mapped.
                _authSyncApplicationService.AddOrUpdateList(applications.Select(application => new ApplicationAddUpdateSaveParams()
                {
                    ApplicationId = application.ApplicationId,
                    Name = application.Name,
                    SystemUrl = application.SystemUrl,
                    TenantId = application.TenantId,
                    Roles = application.Roles?.Select(y => new ApplicationRoleSaveParams()
                    {
                        RoleId = y.RoleId,
                        Name = y.Name
                    }).ToList()
                }).ToList());
                return true;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to sync applications!");
            }

            return false;
        }

        /// <summary>
        /// Incremental group sync with a Take of 200. It requests the same custom field ids that
        /// are chosen for users, so group custom values are limited to those fields.
        /// </summary>
        public bool SyncGroups(List<string> allowedTenantIds)
        {
            try
            {
                var latestModified = _authSyncUserService.GetLatestGroupModifiedUtc();
                var customFields = _authSyncUserService.GetUserCustomFieldsToSync();
                var appApiClient = _applicationConfig.GetApplicationSyncApiClient();

                var groupsSyncParams = new GroupsSyncParams()
                {
                    TenantIds = allowedTenantIds,
                    ModifiedUtcDate = latestModified,
                    Take = 200,
                    CustomFieldIds = customFields,
                    ClientId = appApiClient.ClientId
                }; 
                
                var groups = _clientAuthService.GetGroupsSync(groupsSyncParams);

                if (groups == null)
                {
                    return false;
                }

                // Each group is saved individually. As with users, an exception stops the loop at
                // the failing group and the method returns false.
                foreach (var group in groups)
                {
                    var nullDate = GetDateWhenNullModifiedDate();
                    var groupSaveParams = new GroupAddUpdateSaveParams()
                    {
                        GroupId = group.GroupId,
                        TenantId = group.TenantId,
                        Name = group.Name,
                        ModifiedUtc = group.ModifiedUtc?? nullDate,
                        DeletedUtc = group.DeletedUtc,
                        CustomFieldValues = new List<AuthSharedCustomFieldValueModel>()
                    };

                    // CustomFieldValues starts as an empty list and is replaced only when the
                    // remote group has values. This way the saved group never carries a null
                    // collection.
                    if (group.CustomFieldValues != null)
                    {
                        groupSaveParams.CustomFieldValues = group.CustomFieldValues.Select(x => new AuthSharedCustomFieldValueModel()
                            {
                                CustomFieldId = x.CustomFieldId,
                                Value = x.Value,
                                TenantId = x.TenantId
                            }).ToList();
                    }

                    _authSyncGroupService.AddOrUpdate(groupSaveParams);
                }

                return true;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to sync groups!");
            }

            return false;
        }

        /// <summary>
        /// Runs the asynchronous person sync to completion on the calling thread with a default
        /// cancellation token. GetResult rethrows the task's own exception rather than an
        /// AggregateException, so the catch logs the underlying error.
        /// </summary>
        public bool SyncToBasePersons(List<string> tenantIds)
        {
            try
            {
                _logger.LogDebug($"Sync base persons started! (auth users to base persons)");
                _authSyncPersonService.SyncAsync(tenantIds, default).ConfigureAwait(false).GetAwaiter().GetResult();
                _logger.LogDebug($"Sync base persons finished!");
                return true;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to sync to base persons!");
            }

            return false;
        }

        /// <summary>
        /// Returns 1900-01-01 with DateTimeKind.Unspecified. Every sync above uses it as the stored
        /// ModifiedUtc when the remote value is null.
        /// </summary>
        private DateTime GetDateWhenNullModifiedDate()
        {
            return new DateTime(year: 1900, month: 1, day: 1);
        }
    }
}
