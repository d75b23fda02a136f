/*
 * No-op implementation of IAdvancedFilterConfiguration. The add, update and delete methods return
 * true without touching any index. CreateIndex, UpdateIndex, DeleteAll and HandleDocument do
 * nothing.
 */
using PelveTix.Shared.Core.Helpers.Search;

namespace PelveTix.Shared.Server.Dependencies.Fakes
{
  public class FakeAdvancedFilterConfiguration : IAdvancedFilterConfiguration
  {
    #region IAdvancedFilterConfiguration Members

    /// <summary>
    /// Because true comes back for any input, including null, a caller that checks the result
    /// always takes its success path.
    /// </summary>
    public bool AddDocument(AdvancedFilterItem item, LuceneEntityType type)
    {
      return true;
    }

    public bool UpdateDocument(AdvancedFilterItem item, LuceneEntityType type)
    {
      return true;
    }

    public bool DeleteDocument(string entityId, string tenantId, LuceneEntityType type)
    {
      return true;
    }

    public void CreateIndex()
    {
    }

    public void UpdateIndex()
    {
    }

    public void DeleteAll()
    {
    }

    public void HandleDocument(AdvancedFilterItem item, LuceneCrudType crudType, LuceneEntityType luceneEntityType)
    {
    }

    #endregion
  }
}
