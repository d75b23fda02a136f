/*
 * No-op implementation of IAdvancedFilterService that consults no search engine or custom-field
 * data. Every lookup, key and conversion method returns null. Search returns a new empty list, and
 * CheckAndReport does nothing.
 */
using System.Collections.Generic;

using PelveTix.Shared.Core.Helpers.Search;
using PelveTix.Shared.Core.Models.CustomField;

namespace PelveTix.Shared.Server.Dependencies.Fakes
{
  public class FakeAdvancedFilterService : IAdvancedFilterService
  {
    #region IAdvancedFilterService Members

    public List<AdvancedFilterCondition> GetCustomFieldConditions(LuceneEntityType entity, string customFieldEntityId, string tenantId, string entityPrefix, List<AdvancedFilterCondition> conditions)
    {
      // Returns null rather than the passed conditions list, so a caller's existing conditions are
      // not echoed back.
      return null;
    }

    public AdvancedFilterItem GetFilterItemToSendToSearchEngine(string entityId, string entityPrefix, string customFieldEntityId, List<string> searchContentList, LuceneEntityType entityType, string tenantId, CustomFieldModel customFieldModel = null, string parentId = null)
    {
      // No filter item is built, so nothing is produced to hand on to a search engine.
      return null;
    }

    public List<string> GetCustomFieldValueSearchList(string entityPrefix, string customFieldEntityId, string tenantId, List<CustomFieldValueAdvancedFilterItem> customFieldValues)
    {
      return null;
    }

    public string GetKeyAndValue(string key, object value)
    {
      return null;
    }

    public string GetCustomFieldKey(string prefix, string title, string tabName)
    {
      return null;
    }

    public List<AdvancedFilterSearchResult> Search(LuceneEntityType entity, List<AdvancedFilterSearchItem> searchList, string tenantId, List<string> parentIdSearch = null)
    {
      // Search is the one method with a non-null result. It returns an empty list, so callers can
      // enumerate it and find no matches.
      return new List<AdvancedFilterSearchResult>();
    }

    /// <summary>
    /// Neither id list is read, so nothing is compared and nothing is reported.
    /// </summary>
    public void CheckAndReport(List<string> masterIds, string masterSource, List<string> checkIds, string checkSource, string tenantId,
      LuceneEntityType entityType, LuceneCrudType crud)
    {
    }

    public List<CustomFieldValueAdvancedFilterItem> ConvertCustomFieldList(List<CustomFieldWithValueModel> customFieldValues, string customFieldEntityId)
    {
      // The incoming custom field values are not converted, and null comes back for any input.
      return null;
    }

    #endregion
  }
}
