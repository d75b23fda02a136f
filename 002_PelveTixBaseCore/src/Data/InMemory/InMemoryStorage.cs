/*
 * Holds test values of two entity types in static lists, so every instance shares the same data.
 * Each add and clear runs under a lock. Creating an instance clears both lists.
 */
using PelveTix.Base.Core.Data.InMemory.Entities;

namespace PelveTix.Base.Core.Data.InMemory;

/// <summary>
/// This storage should only be used for testing and demo purposes
/// </summary>
public class InMemoryStorage
{
    private readonly object LockObject = new();
    private static List<InMemoryTestValue> TestValue_List = [];
    private static List<InMemoryTestValue2> TestValue2_List = [];

    public InMemoryStorage()
    {
        ClearAll();
    }

    /// <summary>
    /// Returns the list object currently held, not a copy; after a tenant clear replaces the list,
    /// references taken earlier still point at the old one.
    /// </summary>
    public List<InMemoryTestValue> TestValues => TestValue_List;

    #region Add

    public void Add(InMemoryTestValue testValue)
    {
        lock (LockObject)
        {
            TestValue_List.Add(testValue);
        }
    }

    public void Add(InMemoryTestValue2 testValue2)
    {
        lock (LockObject)
        {
            TestValue2_List.Add(testValue2);
        }
    }

    #endregion

    #region Clear

    public void ClearTestValues(string tenantId)
    {
        lock (LockObject)
        {
            // Example: with values for tenants A, A and B, clearing A leaves a new list that holds
            // only B's value.
            TestValue_List = TestValue_List.Where(x => x.TenantId != tenantId).ToList();
        }
    }

    public void ClearTestValues2(string tenantId)
    {
        lock (LockObject)
        {
            TestValue2_List = TestValue2_List.Where(x => x.TenantId != tenantId).ToList();
        }
    }

    public void ClearAll()
    {
        lock (LockObject)
        {
            TestValue_List.Clear();
            TestValue2_List.Clear();
        }
    }

    #endregion
}
