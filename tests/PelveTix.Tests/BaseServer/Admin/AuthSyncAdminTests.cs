using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using Xunit;

namespace PelveTix.Tests.BaseServer.Admin;

/// <summary>
/// The auth sync page's table counts.
/// </summary>
public class AuthSyncAdminTests
{
    [Fact]
    public void PersonCount_TakesOnlyTheTenantsSyncedPersons()
    {
        using var db = new AdminDb();
        using (var context = db.NewContext())
        {
            // Only P1 is both tenant T1 and synced; P2 was entered manually and P3 belongs to T2.
            context.AddRange(
                new BasePerson("T1") { PersonId = "P1", SourceType = "AuthSync" },
                new BasePerson("T1") { PersonId = "P2", SourceType = "Manual" },
                new BasePerson("T2") { PersonId = "P3", SourceType = "AuthSync" });
            context.SaveChanges();
        }

        // The other three dependencies are null, so these counts come from the context alone.
        var counts = new AuthSyncWebAppService(db.NewContext(), null!, null!, null!).GetSyncTablesViewModel("T1");

        // No auth accounts or users were added, so both are zero.
        Assert.Equal((1, 0, 0), (counts.NumOfPersons, counts.NumOfAuthUserAccounts, counts.NumOfAuthUsers));
    }
}
