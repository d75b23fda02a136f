/*
 * Finds the person linked to a user inside one tenant and returns that person's id, user id and
 * display name.
 */
using Microsoft.EntityFrameworkCore;
using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Models.PersonUser;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.PersonUser;

public class PersonUserService : IPersonUserService
{
    private readonly IStorage _storage;

    public PersonUserService(IStorage storage)
    {
        _storage = storage;
    }

    public async Task<PersonUserModel> GetByUserIdAsync(string userId, string tenantId, CancellationToken cancellationToken = default)
    {
        // Only rows with neither DeletedUtc nor SyncSourceDeletedUtc set can match. If several
        // rows match, the query has no ordering, so any one of them may be returned.
        var basePerson = await _storage.BasePersons
            .FirstOrDefaultAsync(x => x.UserId == userId 
                && x.TenantId == tenantId 
                && x.DeletedUtc == null 
                && x.SyncSourceDeletedUtc == null);
        
        if(basePerson != null)
        {
            return new PersonUserModel()
            {
                PersonId = basePerson.PersonId,
                UserId = basePerson.UserId,
                DisplayName = basePerson.DisplayName,
            };
        }
        // Null means the tenant has no active person with this user id.
        return null;
    }
}
