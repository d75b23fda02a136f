/*
 * Copies changed auth users into base person records, one tenant at a time. For each tenant it
 * takes the newest sync-source modification time among its AuthSync persons as a watermark. It
 * then reads the tenant's auth users modified after that time, oldest first, and passes each to
 * IBasePersonService to add, update or flag as sync-deleted. Persons are matched to auth users by
 * user id and tenant id through IStorage, and the per-tenant counts of each outcome are logged at
 * the end.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Base.Core.Services.Person;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.BasePerson;

namespace PelveTix.Base.Core.Services.AuthSync;

/// <summary>
/// Keeps no sync state between calls; the watermark is read again from storage on every run.
/// </summary>
public class AuthSyncPersonService
{
    private readonly IStorage _storage;
    private readonly IDateTimeProvider _dateTimeProvider;
    private readonly ILogger<AuthSyncPersonService> _logger;
    private readonly IBasePersonService _basePersonService;

    public AuthSyncPersonService(IStorage storage, IDateTimeProvider dateTimeProvider,
        ILogger<AuthSyncPersonService> logger, IBasePersonService basePersonService)
    {
        _storage = storage;
        _dateTimeProvider = dateTimeProvider;
        _logger = logger;
        _basePersonService = basePersonService;
    }

    /// <summary>
    /// Tenants are handled in list order and independently: a stop caused by a rejected add or
    /// update ends only the current tenant's loop, and the next tenant still runs. An empty list
    /// does nothing.
    /// </summary>
    public async Task SyncAsync(List<string> tenantIds, CancellationToken cancellationToken = default)
    {
        foreach (var tenantId in tenantIds)
        {
            _logger.LogDebug($"AuthSyncPersonService SyncAsync for tenantid: {tenantId} BEGIN");

            // Only persons whose SourceType is AuthSync count toward the watermark, so persons
            // from other sources never move it. The strict comparison below excludes auth users
            // modified at exactly this time: with a watermark of 10:00, users changed at 10:00 and
            // 10:05 yield only the 10:05 one.
            var latestModifiedDate = await _storage.BasePersons.Where(x => x.TenantId == tenantId && x.SourceType == "AuthSync")
                .OrderByDescending(x => x.SyncSourceModifiedUtc).Select(x => x.SyncSourceModifiedUtc).FirstOrDefaultAsync(cancellationToken);

            _logger.LogDebug($"Latest modified date is: {latestModifiedDate} (UTC), tenantid: {tenantId}");

            //Get all authUsers that have been modified since the latest sync
            var selectedAuthUsers = await _storage.AuthUsers.Where(au => au.ModifiedUtc > latestModifiedDate
                                                                         && au.AuthUserTenants.Any(x => x.AuthTenantId == tenantId))
                .OrderBy(au => au.ModifiedUtc).Select(au => new
                {
                    Id = au.UserId,
                    au.DisplayName,
                    au.FirstName,
                    au.LastName,
                    au.MainPhone,
                    au.WorkPhone,
                    au.Email,
                    au.OtherEmail,
                    au.CreatedUtc,
                    au.ModifiedUtc,
                    au.DeletedUtc,
                })
                .ToListAsync(cancellationToken);

            _logger.LogDebug(
                $"Amount of auth users that have been modified: {selectedAuthUsers.Count}, tenantId: {tenantId}");

            var addedPersons = 0;
            var updatedPersons = 0;
            // Counts persons successfully flagged as sync-deleted; they are not also counted in
            // updatedPersons.
            var updatedPersonsDeleted = 0;
            // Ascending order matters here: because a rejected add or update breaks out of the
            // loop, every user before the stop has been applied and only newer ones remain.
            foreach (var modifiedAuthUser in selectedAuthUsers)
            {
                //Check if the user already exists in the database
                var existingPerson = await _storage.BasePersons.FirstOrDefaultAsync(
                    x => x.UserId == modifiedAuthUser.Id && x.TenantId == tenantId, cancellationToken);

                //If the user does not exist, create a new person
                if (existingPerson == null)
                {
                    //If the user is deleted, do not create a new person
                    if (modifiedAuthUser.DeletedUtc != null) continue;

                    // A deleted user with no existing person is skipped above. Otherwise the auth
                    // fields are copied over, and SyncDateUtc carries the auth user's modification
                    // time.
                    var serverResponse = await _basePersonService.AddAsync(new BasePersonAddModel
                    {
                        UserId = modifiedAuthUser.Id,
                        DisplayName = modifiedAuthUser.DisplayName,
                        FirstName = modifiedAuthUser.FirstName,
                        LastName = modifiedAuthUser.LastName,
                        MainPhone = modifiedAuthUser.MainPhone,
                        WorkPhone = modifiedAuthUser.WorkPhone,
                        Email = modifiedAuthUser.Email,
                        OtherEmail = modifiedAuthUser.OtherEmail,
                        SourceType = "AuthSync",
                        SyncDateUtc = modifiedAuthUser.ModifiedUtc
                    }, tenantId, cancellationToken);

                    // A rejected add is left out of the count and ends this tenant's run, so no
                    // newer change is stored and the next run picks it up again.
                    if (serverResponse is {IsValid: true})
                    {
                        addedPersons++;
                    }
                    else break;
                }
                else
                {
                    //If the user is not deleted, update the person
                    if (modifiedAuthUser.DeletedUtc == null)
                    {
                        var serverResponse = await _basePersonService.UpdateAsync(new BasePersonUpdateModel
                        {
                            PersonId = existingPerson.PersonId,
                            FriendlyId = existingPerson.FriendlyId,
                            UserId = modifiedAuthUser?.Id,
                            DisplayName = modifiedAuthUser.DisplayName,
                            FirstName = modifiedAuthUser.FirstName,
                            LastName = modifiedAuthUser.LastName,
                            MainPhone = modifiedAuthUser.MainPhone,
                            WorkPhone = modifiedAuthUser.WorkPhone,
                            Email = modifiedAuthUser.Email,
                            OtherEmail = modifiedAuthUser.OtherEmail,
                            SourceType = "AuthSync",
                            SyncDateUtc = modifiedAuthUser.ModifiedUtc
                        }, tenantId, cancellationToken);

                        // A rejected update ends this tenant's loop the same way a rejected add
                        // does.
                        if (serverResponse is {IsValid: true})
                        {
                            updatedPersons++;
                        }
                        else break;
                    }
                    else // If the user is deleted, mark the person as deleted in sync sources
                    {
                        // DeletedUtc is known to be non-null in this branch, so .Value cannot
                        // throw. Unlike add and update, a rejected flag is only left out of the
                        // count, and the loop moves on to the next user.
                        var serverResponse = await _basePersonService.FlagSyncDeleteAsync(existingPerson.PersonId,
                            tenantId, modifiedAuthUser.DeletedUtc.Value, cancellationToken);
                        if (serverResponse is {IsValid: true})
                        {
                            updatedPersonsDeleted++;
                        }
                    }
                }
            }

            // Each count is logged only when it is non-zero, so a tenant with nothing to do writes
            // only its debug lines.
            if (addedPersons > 0)
            {
                _logger.LogInformation($"Added persons: {addedPersons}, tenantid: {tenantId}");
            }

            if (updatedPersons > 0)
            {
                _logger.LogInformation($"Updated persons: {updatedPersons}, tenantid: {tenantId}");
            }

            if (updatedPersonsDeleted > 0)
            {
                _logger.LogInformation($"Of the updated persons, the following have been marked as deleted: {updatedPersonsDeleted}, tenantid: {tenantId}");
            }

            _logger.LogDebug($"InternalSync, tenantid: {tenantId} END");
        }
    }
}
