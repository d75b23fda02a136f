/*
 * Seeds the simple auth users the first time the user table is empty. One super admin gets every
 * allowed tenant, all roles and the activity claims, and then one admin is added for each tenant.
 * Services are resolved from the provider on each call, and the role and claim lists are built
 * before any user is added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Models;
using PelveTix.Shared.Core.Data.Foundation;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Models.Auth.AuthSimple;
using PelveTix.Shared.Core.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace PelveTix.Base.Core.Data.DataImporters.Foundation
{
    public class BaseFoundationSimpleUserDataInjector : IFoundationDataInjector, IConfigSortable
    {
        public string GetModuleName()
        {
            return "Base";
        }

        public string GetName()
        {
            // Reflection gives the declaring class name, so this returns
            // "BaseFoundationSimpleUserDataInjector".
            return System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
        }

        public double GetSortOrder()
        {
            return 5;
        }

        public void Inject(IServiceProvider serviceProvider, IConfigEntities configEntities, ILogger logger, DateTime baselineDate)
        {
            IStorage storage = serviceProvider.GetService<IStorage>();
            var authSimpleUserService = serviceProvider.GetService<IAuthSimpleUserService>();
            var allowedTenantService = serviceProvider.GetService<IAllowedTenantService>();
            var configDefinitionMasterService = serviceProvider.GetService<IAppConfigDefinitionMaster>();

            #region AuthSimpleUser
            // The tenant ids here become the super admin's tenants and drive the per-tenant admin
            // loop.
            var allowedTenants = allowedTenantService.GetAll(true).Select(x => x.TenantId).ToList();
            // Each role definition is mapped to a model with its id and name, and every seeded
            // user gets the same list.
            var roles = configDefinitionMasterService.GetAllRoles().Select(x =>
            {
                return new AuthSharedUserRoleModel()
                {
                    RoleId = x.RoleId,
                    RoleName = x.Name
                };
            }).ToList();

            var activityConfigs = configDefinitionMasterService.GetAllActivities();
            var additionalClaims = new List<AuthClaimModel>();
            // Each activity definition becomes one claim of type "activity" that carries its
            // ClaimValue.
            foreach (var activity in activityConfigs)
            {
                additionalClaims.Add(new AuthClaimModel
                {
                    Type = "activity",
                    Value = activity.ClaimValue
                });
            }
            // The two fixed activity claims are added after the defined activities, so the list
            // has two more entries than there are activities.
            additionalClaims.Add(new AuthClaimModel
            {
                Type = "activity",
                Value = "custom_VP_Template_Mvc"
            });

            additionalClaims.Add(new AuthClaimModel
            {
                Type = "activity",
                Value = "custom_VP_Template_SimpleMvc"
            });

            // GetService returns null when no user service is registered, and then no users are
            // added.
            if (authSimpleUserService != null)
            {
                // Seeding runs only while the table has no users, so a second run adds nothing and
                // does not create duplicates.
                if (!storage.AuthLocalSimpleUsers.Any())
                {
                    authSimpleUserService.AddUser(new AddAuthSimpleUserModel
                    {
                        UserId = "VP_Base_Auth_ASUADMIN001",
                        UserName = "simpleadmin",
                        Password = "<SIMPLE_ADMIN_PASSWORD>",
                        FirstName = "Simple Super Admin",
                        LastName = "User",
                        IsActive = true,
                        TenantIds = allowedTenants,
                        Roles = roles,
                        AdditionalClaims = additionalClaims
                    });

                    // Each tenant admin gets only its own tenant, all roles, and no additional
                    // claims.
                    foreach (var tenantId in allowedTenants)
                    {
                        string domain = SharedTenantMigrationHelper.CreateTenantDomain(tenantId);
                        // The user id is the tenant id with "ASU0001" appended; for example,
                        // tenant "T1" gives "T1ASU0001". The user name is "admin@" followed by the
                        // domain built from the tenant id.
                        authSimpleUserService.AddUser(new AddAuthSimpleUserModel
                        {
                            UserId = tenantId + "ASU0001",
                            UserName = "admin@" + domain,
                            Password = "<TENANT_ADMIN_PASSWORD>",
                            FirstName = "Test Admin",
                            LastName = "User",
                            IsActive = true,
                            TenantIds = new List<string> { tenantId },
                            Roles = roles,
                            AdditionalClaims = null
                        });
                    }
                }
            }
            #endregion
        }
    }
}
