/*
 * No-op implementation of ISearchConfiguration. Its add, update and delete methods always return
 * true, and CreateIndex and HandleDocument do nothing.
 */
using PelveTix.Shared.Core.Helpers.Search;

namespace PelveTix.Shared.Server.Dependencies.Fakes
{
  public class FakeSearchConfiguration : ISearchConfiguration
  {
    #region ISearchConfiguration Members

    /// <summary>
    /// Success is reported without storing the item, so later searches will not find it.
    /// </summary>
    public bool AddDocument(SearchItem item, LuceneEntityType type)
    {
      return true;
    }

    public bool UpdateDocument(SearchItem item, LuceneEntityType type)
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

    public void HandleDocument(SearchItem item, LuceneCrudType crudType, LuceneEntityType luceneEntityType)
    {
    }

    #endregion
  }
}
