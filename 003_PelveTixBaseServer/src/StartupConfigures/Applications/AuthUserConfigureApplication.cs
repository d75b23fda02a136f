/*
 * Copies the users known to the configured auth mode into base person records at application
 * startup, one record per user per tenant. A scoped service provider supplies the person service,
 * the storage and the clock. In in-memory mode, users come from the in-memory app data and their
 * tenants from the "tid" claims of each user's first account. In local simple mode, active and
 * undeleted stored users supply their tenant lists directly. AddBasePersonUser skips any user and
 * tenant pair that already has an undeleted person, so a repeated startup adds no duplicates.
 */
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Services.Person;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Auth.InMemory;
using PelveTix.Shared.Core.Models.BasePerson;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Applications;

public class AuthUserConfigureApplication : IStartupConfigureApplication, IConfigSortable
{
    public string GetModuleName() => "Base";
    public string GetName()
    {
        return System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
    }

    public double GetSortOrder() => 3;

    public void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams)
    {
        var environmentHandler = startupConfigureApplicationParams.EnvironmentHandler;
        var authSettings = startupConfigureApplicationParams.AppSettings.AuthSettings;

        // When there are no auth settings, nothing is synchronised.
        if (authSettings != null)
        {
            using IServiceScope serviceScope = startupConfigureApplicationParams.ApplicationBuilder.ApplicationServices.GetRequiredService<IServiceScopeFactory>().CreateScope();
            IServiceProvider serviceProvider = serviceScope.ServiceProvider;
            // Services are resolved with GetService, which yields null for a missing registration
            // instead of throwing. The scope is disposed when Configure returns.
            var basePersonService = serviceProvider.GetService<IBasePersonService>();
            var storage = serviceProvider.GetService<IStorage>();
            var dateTimeProvider = serviceProvider.GetService<IDateTimeProvider>();

            if (authSettings.AuthModeType == AuthModeType.AuthInMemory)
            {
                var authInMemoryAppBaseData = serviceProvider.GetService<IAuthInMemoryAppBaseData>();

                if (authInMemoryAppBaseData != null)
                {
                    var allUsers = authInMemoryAppBaseData.UsersGetAll();
                    foreach (var user in allUsers)
                    {
                        // Users with no accounts are skipped. Only the first account's claims are
                        // read, so tenant claims on any later account are ignored.
                        if (user.Accounts != null && user.Accounts.Count > 0)
                        {
                            var account = user.Accounts[0];
                            // A user with two "tid" claims produces two add calls, one for each
                            // tenant value.
                            var tenantClaimList = account.UserClaims.Where(x => x.Type == "tid").Select(x => x.Value).ToList();

                            foreach (var tenantClaimValue in tenantClaimList)
                            {
                                AddBasePersonUser(basePersonService, storage, new BasePersonAddModel
                                {
                                    UserId = user.UserId,
                                    DisplayName = user.DisplayName,
                                    FirstName = user.FirstName,
                                    LastName = user.LastName,
                                    SourceType = "LocalInMemorySync",
                                    SyncDateUtc = dateTimeProvider.Now(),
                                }, tenantClaimValue);
                            }
                        }
                    }
                }
                // This ends the method for in-memory mode, even when no in-memory data service is
                // registered.
                return;
            }

            if (authSettings.AuthModeType == AuthModeType.AuthOnlyLocalSimpleModel)
            {
                // Only users that are not soft-deleted and are still active are synced.
                var authLocalSimpleUsers = storage.AuthLocalSimpleUsers.Where(x => x.DeletedUtc == null && x.IsActive).ToList();
                foreach (var user in authLocalSimpleUsers)
                {
                    foreach (var tenantIdString in user.TenantIds)
                    {
                        AddBasePersonUser(basePersonService, storage, new BasePersonAddModel
                        {
                            UserId = user.UserId,
                            DisplayName = user.DisplayName,
                            FirstName = user.FirstName,
                            LastName = user.LastName,
                            SourceType = "LocalSimpleSync",
                            SyncDateUtc = dateTimeProvider.Now(),
                        }, tenantIdString);
                    }
                }
                return;
            }
        }
    }

    private void AddBasePersonUser(IBasePersonService basePersonService, IStorage storage, BasePersonAddModel basePersonAddModel, string tenantId)
    {
        // The existence check matches user, tenant and an unset DeletedUtc. A soft-deleted person
        // for the same pair therefore does not block a new one.
        var isExist = storage.BasePersons.Any(x => x.UserId == basePersonAddModel.UserId && x.DeletedUtc == null && x.TenantId == tenantId);

        if (!isExist)
        {
            // This blocks on the async add, since Configure is synchronous.
            ServerResponse serverResponse = basePersonService.AddAsync(basePersonAddModel, tenantId).ConfigureAwait(false).GetAwaiter().GetResult();
        }
    }
}
