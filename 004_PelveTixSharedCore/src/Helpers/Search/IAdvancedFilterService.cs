using System.Collections.Generic;
using PelveTix.Shared.Core.Models.CustomField;

namespace PelveTix.Shared.Core.Helpers.Search
{
    public interface IAdvancedFilterService
    {
        /// <summary>
        /// Adds the custom field conditions for an entity to the conditions list and returns the
        /// result.
        /// </summary>
        List<AdvancedFilterCondition> GetCustomFieldConditions(LuceneEntityType entity, string customFieldEntityId,
            string tenantId, string entityPrefix, List<AdvancedFilterCondition> conditions);

        /// <summary>
        /// Builds the indexed document from content fragments. The custom field model and the
        /// parent id are optional.
        /// </summary>
        AdvancedFilterItem GetFilterItemToSendToSearchEngine(string entityId, string entityPrefix,
            string customFieldEntityId, List<string> searchContentList, LuceneEntityType entityType,
            string tenantId, CustomFieldModel customFieldModel = null, string parentId = null);

        List<string> GetCustomFieldValueSearchList(string entityPrefix, string customFieldEntityId,
            string tenantId, List<CustomFieldValueAdvancedFilterItem> customFieldValues);

        /// <summary>
        /// Formats one key and value pair for search content.
        /// </summary>
        string GetKeyAndValue(string key, object value);

        /// <summary>
        /// Builds a custom field key from the prefix, title and tab name, so that fields with the
        /// same title on different tabs stay distinct.
        /// </summary>
        string GetCustomFieldKey(string prefix, string title, string tabName);

        /// <summary>
        /// Searches within one tenant. If parentIdSearch is given, the search is narrowed to those
        /// parents.
        /// </summary>
        List<AdvancedFilterSearchResult> Search(LuceneEntityType entity, List<AdvancedFilterSearchItem> searchList,
            string tenantId, List<string> parentIdSearch = null);

        /// <summary>
        /// Compares the master ids against the ids to check. The two source names label each set in
        /// the report.
        /// </summary>
        void CheckAndReport(List<string> masterIds, string masterSource, List<string> checkIds,
            string checkSource, string tenantId, LuceneEntityType entityType, LuceneCrudType crud);

        /// <summary>
        /// Flattens custom field values into index items for one entity type.
        /// </summary>
        List<CustomFieldValueAdvancedFilterItem> ConvertCustomFieldList(
            List<CustomFieldWithValueModel> customFieldValues, string customFieldEntityId);
    }
}
