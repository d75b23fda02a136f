/*
 * Keeps test-value records for tenants in one static list that every instance shares, and each new
 * instance seeds it with three records. Add appends under a lock, Clear drops one tenant's records
 * by swapping in a filtered copy, and TestValueModels exposes whichever list is current.
 */
using PelveTix.Auth.Contract.Definitions;

namespace PelveTix.Base.Core.Services.TenantMigrationServices;

/// <summary>
/// THIS IS A TEST CLASS! NOT FOR PRODUCTION USE!
/// </summary>
public class TenantMigrationFakeInMemoryStorage
{
    /// <summary>
    /// Static, so all instances read and write the same list; Clear reassigns it, so it must stay a
    /// settable field.
    /// </summary>
    public static List<TenantMigrationTestValueDbModel> TestValueModels_InternalList = new();

    /// <summary>
    /// Each construction seeds again, so two instances leave two copies of each seed record in the
    /// shared list.
    /// </summary>
    public TenantMigrationFakeInMemoryStorage()
    {
        AddInitData();
    }

    /// <summary>
    /// Returns the list that is live at call time; a reference taken before Clear still points to
    /// the old, unfiltered list.
    /// </summary>
    public List<TenantMigrationTestValueDbModel> TestValueModels => TestValueModels_InternalList;

    /// <summary>
    /// LOCK object for thread safety writing to the database
    /// </summary>
    private object LockObject = new();

    public void Add(TenantMigrationTestValueDbModel model)
    {
        lock (LockObject)
        {
            TestValueModels_InternalList.Add(model);
        }
    }

    public void Clear(string tenantId)
    {
        lock (LockObject)
        {
            // Builds a new list instead of removing in place; only records whose TenantId equals
            // tenantId are dropped, so an unknown id removes none.
            TestValueModels_InternalList = TestValueModels_InternalList
                .Where(x => x.TenantId != tenantId)
                .ToList();
        }
    }


    /// <summary>
    /// Seeds one record for each of two tenants from TenantDefinitions and one for a literal tenant
    /// id, each going through Add's lock.
    /// </summary>
    void AddInitData()
    {
        Add(new TenantMigrationTestValueDbModel(TenantDefinitions.GetFenteViaTenant().TenantId)
        {
            TestValueId = "VP_Base_TestValue_0001",
            Name = "VP Test Value",
            Description = "VP Test Value Description",
            ShortName = "VP Test Value ShortName",
            CreatedUtc = new DateTime(2024, 8, 12, 10, 33, 11),
            ModifiedUtc = new DateTime(2024, 8, 12, 10, 33, 11)
        });

        Add(new TenantMigrationTestValueDbModel(TenantDefinitions.GetTestTenant().TenantId)
        {
            TestValueId = "TEST_Base_TestValue_0001",
            Name = "TEST Test Value",
            Description = "TEST Test Value Description",
            ShortName = "TEST Test Value ShortName",
            CreatedUtc = new DateTime(2024, 8, 12, 12, 20, 09),
            ModifiedUtc = new DateTime(2024, 8, 12, 12, 20, 09)
        });

        // Unlike the other two seeds, ModifiedUtc differs from CreatedUtc here.
        Add(new TenantMigrationTestValueDbModel("DEMO_PelveTix_Tenant_DemoCompany")
        {
            TestValueId = "DEMO_Base_TestValue_0001",
            Name = "DEMO Test Value",
            Description = "DEMO Test Value Description",
            ShortName = "DEMO Test Value ShortName",
            CreatedUtc = new DateTime(2024, 8, 12, 14, 03, 14),
            ModifiedUtc = new DateTime(2024, 8, 14, 12, 03, 14)
        });
    }
}
