/*
 * Builds and runs Lucene.Net 3.0 queries against a file-system index of per-tenant entity
 * documents, and produces the semicolon-delimited key=value search content those documents are
 * indexed with. On the indexing side, GetFilterItemToSendToSearchEngine passes a custom field
 * model through GetCustomFieldValues, ConvertCustomFieldList and GetCustomFieldValueSearchList.
 * Those methods name each value with GetCustomFieldKey and format it with the same Yes/No, date
 * and decimal forms that GetKeyAndValue uses for plain values. On the query side, Search turns
 * filter items into a query string over the SearchContent field, bracketed by the same ';'
 * markers, with characters mapped through LuceneCharacterHelper on the way in and back on the way
 * out. GetCustomFieldConditions exposes the same keys as filter conditions, and CheckAndReport
 * queues ids missing from one source for re-indexing.
 */
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PelveTix.Base.Core.Services.AdvancedFilter;
using PelveTix.Base.Server.AppServices;
using PelveTix.Shared.Core.Helpers.Search;
using PelveTix.Shared.Core.Models.CustomField;
using IOPath = System.IO.Path;

namespace PelveTix.Base.Server.Helpers.AdvancedFilters
{
    /// <summary>
    /// Holds no state apart from its injected collaborators; Search serialises on the static
    /// AdvancedFilterConfiguration._lock, while the other methods take no lock.
    /// </summary>
    public class AdvancedFilterService : IAdvancedFilterService
    {

        /// <summary>
        /// Supplies AdvancedFilterIndexFolder, the directory that both Search and AdvancedSearch
        /// open again on every call.
        /// </summary>
        private readonly AdvancedFilterSettings _advancedFilterSettings;
        /// <summary>
        /// Source of custom field definitions, queried per call by tenant and custom field entity
        /// id with no caching here.
        /// </summary>
        private readonly CustomFieldAppService _customFieldAppService;
        /// <summary>
        /// Maps characters between the normal form callers use and the foreign form stored in the
        /// index, and provides the EqualCharacter and SeperatorCharacter used when building
        /// SearchContent clauses.
        /// </summary>
        private readonly LuceneCharacterHelper _advancedFilterCharacterHelper;
        /// <summary>
        /// Receives the re-index requests that CheckAndReport issues for ids missing from a source.
        /// </summary>
        private readonly AdvancedFilterLuceneUpdateService _advancedFilterLuceneUpdateService;

        ILogger _logger;

        public AdvancedFilterService(
            ILoggerFactory loggerFactory,
            AdvancedFilterSettings advancedFilterSettings,
            CustomFieldAppService customFieldAppService,
            LuceneCharacterHelper advancedFilterCharacterHelper,
            AdvancedFilterLuceneUpdateService advancedFilterLuceneUpdateService)
        {
            _advancedFilterSettings = advancedFilterSettings;
            _customFieldAppService = customFieldAppService;
            _advancedFilterCharacterHelper = advancedFilterCharacterHelper;
            _advancedFilterLuceneUpdateService = advancedFilterLuceneUpdateService;
            // The logger category is this fixed string rather than the type name.
            _logger = loggerFactory.CreateLogger("AdvancedFilterService");
        }

        /// <summary>
        /// Returns documents of one entity type within one tenant that satisfy every search item,
        /// optionally limited to the given parent ids; returns null, not an empty list, when
        /// opening the index or parsing or running the query throws.
        /// </summary>
        public List<AdvancedFilterSearchResult> Search(
            LuceneEntityType entity,
            List<AdvancedFilterSearchItem> searchList,
            string tenantId,
            List<string> parentIdSearch = null)
        {
            // The shared static lock serialises searches with any other code holding
            // AdvancedFilterConfiguration._lock, so the index directory is not opened here while
            // that code runs.
            lock (AdvancedFilterConfiguration._lock)
            {
                // SearchContent is the parser's default field, and the second and later '|'
                // alternatives depend on it, because only the first alternative is written inside
                // SearchContent:(...).
                var analyzer = new StandardAnalyzer(Lucene.Net.Util.Version.LUCENE_30);
                var queryParser = new MultiFieldQueryParser(
                        Lucene.Net.Util.Version.LUCENE_30,
                        new[] { "SearchContent" },
                        analyzer
                        );
                // Needed because terms containing '*' are passed as wildcard queries and may start
                // with one.
                queryParser.AllowLeadingWildcard = true;

                // Tenant and entity type are required (+) clauses, so hits never cross tenants or
                // entity types; tenantId is escaped while the enum name is used as it stands.
                var query = "+(TenantId:" + EscapeTerm(tenantId) + ")";
                query = query + " +(EntityType:" + entity.ToString() + ")";

                // Each parent id is converted to the index's character form, escaped and put in
                // its own group; the groups are OR-ed by the parser's default operator inside one
                // required clause, e.g. ids a and b give +ParentId:((a) (b)).
                if (parentIdSearch != null && parentIdSearch.Any())
                {
                    var parentIds = parentIdSearch.Select(x => EscapeTerm(_advancedFilterCharacterHelper.TermReplaceNormalCharactersToForeign(x))).ToList();
                    query = query + " +ParentId:(" + string.Join(" ", parentIds.Select(x => ("(" + x + ")"))) + ")";
                }

                // Items are appended in list order, each as its own + or - clause, so every
                // required item must match and no prohibited item may.
                for (var i = 0; i < searchList.Count; i++)
                {
                    var item = searchList[i];
                    // Wrapping in ';' mirrors the markers around every entry in indexed
                    // SearchContent, so a term matches a whole entry rather than part of one; the
                    // conversion runs after wrapping, so the markers are converted too.
                    var term = _advancedFilterCharacterHelper.TermReplaceNormalCharactersToForeign(";" + item.Term + ";");
                    // Has false makes the item a prohibited (-) clause, true a required (+) one.
                    if (!item.Has)
                    {
                        query = query + " -";
                    }
                    else
                    {
                        query = query + " +";
                    }

                    bool haveQuery = false;
                    // Only a converted term with exactly one EqualCharacter is checked for '|'
                    // alternatives; any other shape falls through to the single-clause form below.
                    var terms = term.Split(_advancedFilterCharacterHelper.EqualCharacter);
                    if (terms.Length == 2)
                    {
                        // Alternatives become OR-ed groups: two values give (SearchContent:(K=A S)
                        // (K=B)), with K, A and B escaped with wildcards kept and S the separator.
                        // The last alternative gets no added separator because it still ends with
                        // the converted trailing ';' from the wrapping, and its extra ')' closes
                        // the outer group.
                        if (terms[1].Contains("|"))
                        {
                            // Split yields at least two parts here, so both the first and the last
                            // branch run and the parentheses balance.
                            var subTerms = terms[1].Split("|");
                            haveQuery = true;
                            for (int ia = 0; ia < subTerms.Length; ia++)
                            {
                                var subTerm = EscapeKeepingWildcards(subTerms[ia]);
                                var keyTerm = EscapeKeepingWildcards(terms[0]);
                                if (ia == 0)
                                {
                                    query = query + "(SearchContent:(" + keyTerm + _advancedFilterCharacterHelper.EqualCharacter + subTerm + _advancedFilterCharacterHelper.SeperatorCharacter + ") ";
                                }
                                else if (ia + 1 == subTerms.Length)
                                {
                                    query = query + "(" + keyTerm + _advancedFilterCharacterHelper.EqualCharacter + subTerm + "))";
                                }
                                else
                                {
                                    query = query + "(" + keyTerm + _advancedFilterCharacterHelper.EqualCharacter + subTerm + _advancedFilterCharacterHelper.SeperatorCharacter + ") ";
                                }
                            }
                        }
                    }

                    // Without alternatives the whole wrapped term is one SearchContent clause: a
                    // term containing '*' stays an unquoted wildcard query with everything except
                    // '*' and '?' escaped, otherwise it is escaped and quoted as a phrase.
                    if (!haveQuery)
                    {
                        query = query + "(SearchContent:" + (term.Contains("*") ? EscapeKeepingWildcards(term) : "\"" + EscapeTerm(term) + "\"") + ")";
                    }
                }

                // Declared outside try so finally can dispose whatever was opened before a
                // failure.
                FSDirectory directory = null;
                IndexSearcher searcher = null;
                try
                {
                    // The index folder is reopened for every search; nothing is cached between
                    // calls.
                    directory = FSDirectory.Open(new System.IO.DirectoryInfo(_advancedFilterSettings.AdvancedFilterIndexFolder));

                    Console.WriteLine(query);
                    var luceneQuery = queryParser.Parse(query);
                    Console.WriteLine(luceneQuery.ToString());

                    searcher = new IndexSearcher(directory);
                    // The hit count is capped at 1,000,000, and hits come back in score order.
                    var result = searcher.Search(luceneQuery, 1000000);
                    var length = result.ScoreDocs.Length;

                    Console.WriteLine("Found {0} results", length);
                    var current = new List<AdvancedFilterSearchResult>();
                    for (int i = 0; i < length; i++)
                    {
                        ScoreDoc scoreDoc = result.ScoreDocs[i];
                        float score = scoreDoc.Score;
                        int docId = scoreDoc.Doc;
                        // Stored fields are read per hit; SearchContent and ParentId are converted
                        // back to normal characters, so callers see the same form they searched
                        // with.
                        Document doc = searcher.Doc(docId);
                        current.Add(new AdvancedFilterSearchResult
                        {
                            EntityId = doc.Get("Id"),
                            EntityName = doc.Get("Name"),
                            EntityType = doc.Get("EntityType"),
                            SearchContent = _advancedFilterCharacterHelper.ReplaceForeignCharactersToNormal(doc.Get("SearchContent")),
                            ParentId = _advancedFilterCharacterHelper.ReplaceForeignCharactersToNormal(doc.Get("ParentId")),
                            Score = score
                        });
                    }

                    // Distinct relies on AdvancedFilterSearchResult's equality to drop repeats.
                    return current.Distinct().ToList();
                }
                catch (Exception ex)
                {
                    // Any exception is logged and swallowed here, so callers must treat a null
                    // return as failure.
                    _logger.LogError(ex, ex.Message);
                    return null;
                }
                finally
                {
                    if (directory != null)
                        directory.Dispose();
                    if (searcher != null)
                        searcher.Dispose();
                }
            }
        }

        /// <summary>
        /// Fetches the indexed documents for one entity id and entity type with no tenant clause,
        /// no lock and no exception handling, so failures propagate to the caller.
        /// </summary>
        public List<AdvancedFilterSearchResult> AdvancedSearch(string entityId, string entityType)
        {
            var analyzer = new StandardAnalyzer(Lucene.Net.Util.Version.LUCENE_30);
            var queryParser = new MultiFieldQueryParser(
                    Lucene.Net.Util.Version.LUCENE_30,
                    new[] { "Id", "EntityType" },
                    analyzer
                    );
            queryParser.AllowLeadingWildcard = true;

            // Both values are escaped so ids containing query syntax characters match literally;
            // every clause names its field, so the parser's default fields go unused.
            var query = string.Format("+(Id:{0}) +(EntityType:{1})", EscapeTerm(entityId), EscapeTerm(entityType));

            Console.WriteLine(query);
            var luceneQuery = queryParser.Parse(query);
            Console.WriteLine(luceneQuery.ToString());

            // The using declarations dispose the searcher and then the directory when the method
            // returns.
            using var directory = FSDirectory.Open(new System.IO.DirectoryInfo(_advancedFilterSettings.AdvancedFilterIndexFolder));
            using var searcher = new IndexSearcher(directory);
            var result = searcher.Search(luceneQuery, 1000000);
            var length = result.ScoreDocs.Length;

            Console.WriteLine("Found {0} results", length);
            var current = new List<AdvancedFilterSearchResult>();
            for (int i = 0; i < length; i++)
            {
                ScoreDoc scoreDoc = result.ScoreDocs[i];
                float score = scoreDoc.Score;
                int docId = scoreDoc.Doc;
                Document doc = searcher.Doc(docId);
                current.Add(new AdvancedFilterSearchResult
                {
                    EntityId = doc.Get("Id"),
                    EntityName = doc.Get("Name"),
                    EntityType = doc.Get("EntityType"),
                    SearchContent = _advancedFilterCharacterHelper.ReplaceForeignCharactersToNormal(doc.Get("SearchContent")),
                    ParentId = _advancedFilterCharacterHelper.ReplaceForeignCharactersToNormal(doc.Get("ParentId")),
                    Score = score
                });
            }

            return current.Distinct().ToList();
        }

        /// <summary>
        /// Turns custom field values into key=value entries for SearchContent, keyed by
        /// GetCustomFieldKey. A value whose CustomFieldId has no definition for this tenant and
        /// entity adds nothing, and neither does a field or data type not handled below.
        /// </summary>
        public List<string> GetCustomFieldValueSearchList(
            string entityPrefix,
            string customFieldEntityId,
            string tenantId,
            List<CustomFieldValueAdvancedFilterItem> customFieldValues)
        {
            // We get the definitions for the custom fields for indexing.
            var customFields = _customFieldAppService.GetAll(0, 0, Shared.Core.Types.SortType.Descending, customFieldEntityId, tenantId).ToList();
            var searchList = new List<string>();
            foreach (var customFieldValue in customFieldValues)
            {
                // Finding the definition for the custom field value at hand
                var templateCustomField = customFields.FirstOrDefault(x => x.CustomFieldId == customFieldValue.CustomFieldId);
                if (templateCustomField != null)
                {
                    // For Input fields the value's own DataType picks the format, while Dropdown
                    // and MultiSelect below go by the definition's DataType.
                    if (templateCustomField.FieldType == Shared.Core.Types.CustomFieldType.Input)
                    {
                        switch (customFieldValue.DataType)
                        {
                            case Shared.Core.Types.CustomFieldDataType.String:
                                searchList.Add(GetCustomFieldKey(entityPrefix, templateCustomField.Title, templateCustomField.TabName) + "=" + customFieldValue.StringValue);
                                break;
                            case Shared.Core.Types.CustomFieldDataType.Integer:
                                searchList.Add(GetCustomFieldKey(entityPrefix, templateCustomField.Title, templateCustomField.TabName) + "=" + customFieldValue.IntValue);
                                break;
                            case Shared.Core.Types.CustomFieldDataType.Decimal:
                                // The invariant '0.0#' format keeps one or two decimals with a '.'
                                // separator, e.g. 3 gives 3.0 and 2.456 gives 2.46; a null value
                                // leaves key= with nothing after it.
                                searchList.Add(GetCustomFieldKey(entityPrefix, templateCustomField.Title, templateCustomField.TabName) + "=" + customFieldValue.DecimalValue?.ToString("0.0#", CultureInfo.InvariantCulture));
                                break;
                            case Shared.Core.Types.CustomFieldDataType.Date:
                                // Date fields keep only the date part.
                                searchList.Add(GetCustomFieldKey(entityPrefix, templateCustomField.Title, templateCustomField.TabName) + "=" + customFieldValue.DateTimeValue?.ToString("yyyy-MM-dd"));
                                break;
                            case Shared.Core.Types.CustomFieldDataType.Time:
                                // The time value is appended as held, with no formatting.
                                searchList.Add(GetCustomFieldKey(entityPrefix, templateCustomField.Title, templateCustomField.TabName) + "=" + customFieldValue.TimeSpanValue);
                                break;
                            case Shared.Core.Types.CustomFieldDataType.DateTime:
                                // In a .NET custom format ':' is the current culture's time
                                // separator, while '-' is a literal.
                                searchList.Add(GetCustomFieldKey(entityPrefix, templateCustomField.Title, templateCustomField.TabName) + "=" + customFieldValue.DateTimeValue?.ToString("yyyy-MM-dd HH:mm:ss"));
                                break;
                        }
                    }
                    else if (templateCustomField.FieldType == Shared.Core.Types.CustomFieldType.Email)
                    {
                        searchList.Add(GetCustomFieldKey(entityPrefix, templateCustomField.Title, templateCustomField.TabName) + "=" + customFieldValue.StringValue);
                    }
                    else if (templateCustomField.FieldType == Shared.Core.Types.CustomFieldType.PhoneNumber)
                    {
                        searchList.Add(GetCustomFieldKey(entityPrefix, templateCustomField.Title, templateCustomField.TabName) + "=" + customFieldValue.StringValue);
                    }
                    else if (templateCustomField.FieldType == Shared.Core.Types.CustomFieldType.Boolean)
                    {
                        // An unset Boolean is written as No, matching the Yes/No form of
                        // GetKeyAndValue.
                        searchList.Add(GetCustomFieldKey(entityPrefix, templateCustomField.Title, templateCustomField.TabName) + "=" + (customFieldValue.BoolValue.HasValue ? (customFieldValue.BoolValue.Value ? "Yes" : "No") : "No"));
                    }
                    else if (templateCustomField.FieldType == Shared.Core.Types.CustomFieldType.Dropdown)
                    {
                        // OptionValuesJson holds the stored values and OptionFieldsJson the labels
                        // at the same positions, so the value's position in the first picks the
                        // label in the second and the label is what gets indexed. E.g. values
                        // [1,2] with labels [Low,High] and IntValue 2 give index 1 and key=High.
                        int selectedIndex = -1;
                        var optionsList = JsonConvert.DeserializeObject<List<string>>(templateCustomField.OptionFieldsJson);
                        if (templateCustomField.DataType == Shared.Core.Types.CustomFieldDataType.String)
                        {
                            List<string> possibleOptions = JsonConvert.DeserializeObject<List<string>>(templateCustomField.OptionValuesJson);
                            for (int i = 0; i < possibleOptions.Count; i++)
                            {
                                string possibleOption = possibleOptions[i];
                                if (customFieldValue.StringValue == possibleOption)
                                {
                                    selectedIndex = i;
                                    break;
                                }
                            }
                        }
                        else if (templateCustomField.DataType == Shared.Core.Types.CustomFieldDataType.Integer)
                        {
                            List<int> possibleOptions = JsonConvert.DeserializeObject<List<int>>(templateCustomField.OptionValuesJson);
                            for (int i = 0; i < possibleOptions.Count; i++)
                            {
                                int possibleOption = possibleOptions[i];
                                if (customFieldValue.IntValue == possibleOption)
                                {
                                    selectedIndex = i;
                                    break;
                                }
                            }
                        }

                        // No match, or a definition DataType other than String or Integer, leaves
                        // selectedIndex at -1 and adds nothing.
                        if (selectedIndex >= 0)
                        {
                            var selectedValue = optionsList.ElementAt(selectedIndex);
                            searchList.Add(GetCustomFieldKey(entityPrefix, templateCustomField.Title, templateCustomField.TabName) + "=" + selectedValue);
                        }
                    }
                    else if (templateCustomField.FieldType == Shared.Core.Types.CustomFieldType.MultiSelect)
                    {
                        // For both String and Integer definitions, the value's StringValue is read
                        // as a JSON array of the selected stored values.
                        var selectedOptions = new List<int>();
                        var optionsList = JsonConvert.DeserializeObject<List<string>>(templateCustomField.OptionFieldsJson);
                        if (templateCustomField.DataType == Shared.Core.Types.CustomFieldDataType.String)
                        {
                            List<string> selectedSpecificValues = JsonConvert.DeserializeObject<List<string>>(customFieldValue.StringValue);
                            List<string> possibleOptions = JsonConvert.DeserializeObject<List<string>>(templateCustomField.OptionValuesJson);
                            // Indices are collected in option order, and a selected value that is
                            // not among the options is ignored.
                            for (int i = 0; i < possibleOptions.Count; i++)
                            {
                                string possibleOption = possibleOptions[i];
                                if (selectedSpecificValues.Contains(possibleOption))
                                {
                                    selectedOptions.Add(i);
                                }
                            }
                        }
                        else if (templateCustomField.DataType == Shared.Core.Types.CustomFieldDataType.Integer)
                        {
                            List<int> selectedSpecificValues = JsonConvert.DeserializeObject<List<int>>(customFieldValue.StringValue);
                            List<int> possibleOptions = JsonConvert.DeserializeObject<List<int>>(templateCustomField.OptionValuesJson);
                            for (int i = 0; i < possibleOptions.Count; i++)
                            {
                                int possibleOption = possibleOptions[i];
                                if (selectedSpecificValues.Contains(possibleOption))
                                {
                                    selectedOptions.Add(i);
                                }
                            }
                        }

                        // One key=label entry is added per selected option, in option order, e.g.
                        // selected [a,c] over options [a,b,c] with labels [A,B,C] give key=A and
                        // key=C.
                        for (int i = 0; i < optionsList.Count; i++)
                        {
                            if (selectedOptions.Contains(i))
                            {
                                var selectedValue = optionsList.ElementAt(i);
                                searchList.Add(GetCustomFieldKey(entityPrefix, templateCustomField.Title, templateCustomField.TabName) + "=" + selectedValue);
                            }
                        }
                    }
                }
            }
            return searchList;
        }

        /// <summary>
        /// Formats a plain property as key=value in the same forms used for custom fields. The type
        /// checks run in order, and anything unmatched falls to string.Format under the current
        /// culture.
        /// </summary>
        public string GetKeyAndValue(string key, object value)
        {
            if (value is bool)
            {
                var val = ((bool)value) ? "Yes" : "No";
                return key + "=" + val;
            }
            else if (value is DateTime)
            {
                var dateTimeValue = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
                return key + "=" + dateTimeValue;
            }
            else if (value is TimeSpan)
            {
                // hh is only the hours component, so a TimeSpan of one day and 2.5 hours gives
                // 02:30.
                var timeValue = ((TimeSpan)value).ToString(@"hh\:mm");
                return key + "=" + timeValue;
            }
            else if (value is List<string>)
            {
                // Every element after the first is prefixed with ';Item=', so key with [a, b]
                // gives key=a;Item=b, which becomes two separate entries once joined into
                // SearchContent; an empty list gives key=.
                var listValue = string.Join(";Item=", (List<string>)value);
                return key + "=" + listValue;
            }
            else if (value is List<int>)
            {
                var listValue = string.Join<int>(";Item=", (List<int>)value);
                return key + "=" + listValue;
            }
            else if (value is decimal)
            {
                var decimalValue = ((decimal)value).ToString("0.0#", CultureInfo.InvariantCulture);
                return key + "=" + decimalValue;
            }
            else if (value is float)
            {
                // The '0.0' format rounds a float to one decimal, e.g. 2.46 gives 2.5, unlike the
                // two-decimal format used for decimal.
                var floatValue = ((float)value).ToString("0.0", CultureInfo.InvariantCulture);
                return key + "=" + floatValue;
            }
            else if (value is Enum)
            {
                // Unboxing to int succeeds only for enums whose underlying type is int; the
                // number, not the name, is written.
                var enumValue = (int)value;
                return (string.Format("{0}={1}", key, enumValue));
            }
            else return (string.Format("{0}={1}", key, value));
        }

        /// <summary>
        /// Builds prefix/Tab/Title with each word title-cased and spaces removed from the tab and
        /// title only, e.g. Ticket, extra info, due date give Ticket/ExtraInfo/DueDate, and without
        /// a tab TicketDueDate. Casing follows the current culture, and ToTitleCase leaves
        /// all-capital words unchanged.
        /// </summary>
        public string GetCustomFieldKey(string prefix, string title, string tabName)
        {
            var tab = !string.IsNullOrEmpty(tabName) ? CultureInfo.CurrentCulture.TextInfo.ToTitleCase(tabName) : "";
            var titlePart = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(title);
            return prefix + ((!string.IsNullOrEmpty(tab) ? ("/" + tab + "/") : "") + titlePart).Replace(" ", String.Empty);
        }

        /// <summary>
        /// Builds the document sent to the index. Custom field values are filtered, converted and
        /// appended to searchContentList in place, so the caller's list grows too, and then every
        /// entry is joined with ';'.
        /// </summary>
        public AdvancedFilterItem GetFilterItemToSendToSearchEngine(string entityId,
            string entityPrefix,
            string customFieldEntityId,
            List<string> searchContentList,
            LuceneEntityType entityType,
            string tenantId,
            CustomFieldModel customFieldModel = null,
            string parentId = null)
        {
            // Custom fields are processed only when the model has any values; GetCustomFieldValues
            // drops unset values before conversion.
            if (customFieldModel != null && customFieldModel.CustomFieldWithValues.Any())
            {
                var customFieldValueSearchs = GetCustomFieldValueSearchList(entityPrefix,
                    customFieldEntityId,
                    tenantId,
                    ConvertCustomFieldList(GetCustomFieldValues(customFieldModel.CustomFieldWithValues), customFieldEntityId));
                searchContentList.AddRange(customFieldValueSearchs);
            }

            // The outer ';' markers bound every entry on both sides, e.g. [Status=Open, Prio=1]
            // gives ;Status=Open;Prio=1;, which is what lets Search's ;term; match whole entries;
            // an empty list gives ;;.
            var searchContent = string.Join(";", searchContentList);
            var filterItemToSendToSearchEngine = new AdvancedFilterItem
            {
                TenantId = tenantId,
                EntityId = entityId,
                SearchContent = ";" + searchContent + ";",
                EntityType = entityType.ToString(),
                ParentId = parentId
            };
            return filterItemToSendToSearchEngine;
        }

        /// <summary>
        /// Returns the given conditions followed by one condition per custom field definition;
        /// ConditionKey comes from GetCustomFieldKey, so it equals the key written into
        /// SearchContent for that field.
        /// </summary>
        public List<AdvancedFilterCondition> GetCustomFieldConditions(LuceneEntityType entity,
            string customFieldEntityId,
            string tenantId,
            string entityPrefix,
            List<AdvancedFilterCondition> conditions)
        {
            // Definitions are fetched with the same arguments as in GetCustomFieldValueSearchList,
            // so the conditions cover the same fields that can be indexed.
            var customFields = _customFieldAppService.GetAll(0, 0, Shared.Core.Types.SortType.Descending, customFieldEntityId, tenantId);

            List<AdvancedFilterCondition> result = new List<AdvancedFilterCondition>();
            result.AddRange(conditions);

            foreach (var customField in customFields)
            {
                var structuredContent = new AdvancedFilterCondition
                {
                    FriendlyName = entityPrefix + " - " + customField.Title,
                    ConditionKey = GetCustomFieldKey(entityPrefix, customField.Title, customField.TabName),
                    Entity = entity
                };
                // Input fields with an unlisted data type, and field types not handled below, are
                // added with no Description.
                if (customField.FieldType == Shared.Core.Types.CustomFieldType.Input)
                {
                    if (customField.DataType == Shared.Core.Types.CustomFieldDataType.String)
                    {
                        structuredContent.Description = "Filter with an string value";
                    }
                    else if (customField.DataType == Shared.Core.Types.CustomFieldDataType.Integer)
                    {
                        structuredContent.Description = "Filter with an integer value";
                    }
                    else if (customField.DataType == Shared.Core.Types.CustomFieldDataType.Date)
                    {
                        structuredContent.Description = "Filter with an date value (yyyy-mm-dd)";
                    }
                    else if (customField.DataType == Shared.Core.Types.CustomFieldDataType.DateTime)
                    {
                        structuredContent.Description = "Filter with an date value (yyyy-mm-dd hh:mm:ss)";
                    }
                    else if (customField.DataType == Shared.Core.Types.CustomFieldDataType.Time)
                    {
                        structuredContent.Description = "Filter with an date value (hh:mm)";
                    }
                    else if (customField.DataType == Shared.Core.Types.CustomFieldDataType.Decimal)
                    {
                        structuredContent.Description = "Filter with an decimal value";
                    }
                }
                else if (customField.FieldType == Shared.Core.Types.CustomFieldType.Boolean)
                {
                    structuredContent.Description = "Filter with 'Yes' or 'No'";
                }
                else if (customField.FieldType == Shared.Core.Types.CustomFieldType.Email)
                {
                    structuredContent.Description = "Filter with an email";
                }
                else if (customField.FieldType == Shared.Core.Types.CustomFieldType.PhoneNumber)
                {
                    structuredContent.Description = "Filter with a phone number";
                }
                else if (customField.FieldType == Shared.Core.Types.CustomFieldType.Dropdown)
                {
                    // Dropdown and MultiSelect list the labels from OptionFieldsJson, the same
                    // labels that get indexed, for both String and Integer data types.
                    if (customField.DataType == Shared.Core.Types.CustomFieldDataType.String)
                    {
                        var optionValues = JsonConvert.DeserializeObject<List<string>>(customField.OptionFieldsJson);
                        var options = String.Join(", ", optionValues);
                        structuredContent.Description = "Filter with any of these values: " + options + ".";
                    }
                    else if (customField.DataType == Shared.Core.Types.CustomFieldDataType.Integer)
                    {
                        var optionValues = JsonConvert.DeserializeObject<List<string>>(customField.OptionFieldsJson);
                        var options = String.Join(", ", optionValues);
                        structuredContent.Description = "Filter with any of these values: " + options + ".";
                    }
                }
                else if (customField.FieldType == Shared.Core.Types.CustomFieldType.MultiSelect)
                {
                    if (customField.DataType == Shared.Core.Types.CustomFieldDataType.String)
                    {
                        var optionValues = JsonConvert.DeserializeObject<List<string>>(customField.OptionFieldsJson);
                        var options = String.Join(", ", optionValues);
                        // The '|' hint matches the alternative syntax that Search splits out of a
                        // term.
                        structuredContent.Description = "Filter with any of these values: " + options + ". Use '|' to apply alternatives";
                    }
                    else if (customField.DataType == Shared.Core.Types.CustomFieldDataType.Integer)
                    {
                        var optionValues = JsonConvert.DeserializeObject<List<string>>(customField.OptionFieldsJson);
                        var options = String.Join(", ", optionValues);
                        structuredContent.Description = "Filter with any of these values: " + options + ". Use '|' to apply alternatives";
                    }
                }
                result.Add(structuredContent);
            }

            return result;
        }

        /// <summary>
        /// Logs in one error every id in masterIds that is absent from checkIds, then passes each
        /// to AddIfNotExists with the given crud type. tenantId appears only in the log message,
        /// and an id repeated in masterIds is passed once per repeat. List.Contains makes the check
        /// cost grow with the product of the two list sizes.
        /// </summary>
        public void CheckAndReport(
            List<string> masterIds,
            string masterSource,
            List<string> checkIds,
            string checkSource,
            string tenantId,
            LuceneEntityType entityType,
            LuceneCrudType crud)
        {
            var missingIds = masterIds.Where(x => !checkIds.Contains(x)).Select(x => x).ToList();
            if (missingIds.Any())
            {
                _logger.LogError($"{entityType} - {checkSource} is missing some ids according to {masterSource} in tenantId: {tenantId}. Ids are: {String.Join(",", missingIds)}");
                foreach (var id in missingIds)
                {
                    _advancedFilterLuceneUpdateService.AddIfNotExists(new AdvancedFilterLuceneUpdateService.AddSaveParam
                    {
                        EntityId = id,
                        LuceneCrudType = crud,
                        EntityType = entityType
                    });
                }
            }
        }

        /// <summary>
        /// Maps stored custom field values to filter items field by field. DateTimeValue goes
        /// through DateTime.Parse under the current culture: an empty string becomes null and an
        /// unparsable one throws. EntityId takes the value's CustomFieldEntityId, while
        /// CustomFieldEntityId takes the parameter.
        /// </summary>
        public List<CustomFieldValueAdvancedFilterItem> ConvertCustomFieldList(List<CustomFieldWithValueModel> customFieldValues, string customFieldEntityId)
        {
            var results = customFieldValues.Select(x => new CustomFieldValueAdvancedFilterItem
            {
                CustomFieldId = x.CustomFieldId,
                DateTimeValue = !string.IsNullOrEmpty(x.DateTimeValue) ? DateTime.Parse(x.DateTimeValue) : (DateTime?)null,
                IntValue = x.IntValue,
                TimeSpanValue = x.TimeSpanValue,
                BoolValue = x.BoolValue,
                DecimalValue = x.DecimalValue,
                StringValue = x.StringValue,
                DataType = (Shared.Core.Types.CustomFieldDataType)x.DataType,
                EntityId = x.CustomFieldEntityId,
                CustomFieldEntityId = customFieldEntityId
            }).ToList();
            return results;
        }

        /// <summary>
        /// Escapes Lucene query syntax characters so the value matches literally; null passes
        /// through as null.
        /// </summary>
        private static string EscapeTerm(string value)
        {
            return value == null ? null : QueryParser.Escape(value);
        }

        /// <summary>
        /// Escapes each piece between '*' and '?' but rejoins the pieces with those characters
        /// unescaped, so they still act as wildcards, e.g. a+b* becomes a\+b*.
        /// </summary>
        private static string EscapeKeepingWildcards(string value)
        {
            if (value == null)
                return null;
            return string.Join("*", value.Split('*').Select(part => string.Join("?", part.Split('?').Select(p => QueryParser.Escape(p)))));
        }

        /// <summary>
        /// Keeps only values that carry something to index. A Boolean is kept only when true, so
        /// unset or false Booleans never reach GetCustomFieldValueSearchList through
        /// GetFilterItemToSendToSearchEngine. A DateTime needs both its date and time strings set,
        /// and unlisted field or data types are dropped.
        /// </summary>
        private List<CustomFieldWithValueModel> GetCustomFieldValues(List<CustomFieldWithValueModel> customFields)
        {
            List<CustomFieldWithValueModel> results = new List<CustomFieldWithValueModel>();
            foreach (var customField in customFields)
            {
                switch ((Shared.Core.Types.CustomFieldType)customField.FieldType)
                {
                    case Shared.Core.Types.CustomFieldType.Boolean:
                        if (customField.BoolValue.HasValue && customField.BoolValue.Value)
                            results.Add(customField);
                        break;
                    case Shared.Core.Types.CustomFieldType.Input:
                        switch ((Shared.Core.Types.CustomFieldDataType)customField.DataType)
                        {
                            case Shared.Core.Types.CustomFieldDataType.String:
                                if (!string.IsNullOrEmpty(customField.StringValue))
                                    results.Add(customField);
                                break;
                            case Shared.Core.Types.CustomFieldDataType.Integer:
                                if (customField.IntValue.HasValue)
                                    results.Add(customField);
                                break;
                            case Shared.Core.Types.CustomFieldDataType.Decimal:
                                if (customField.DecimalValue.HasValue)
                                    results.Add(customField);
                                break;
                            case Shared.Core.Types.CustomFieldDataType.Date:
                                if (!string.IsNullOrEmpty(customField.DateTimeValue))
                                    results.Add(customField);
                                break;
                            case Shared.Core.Types.CustomFieldDataType.Time:
                                if (!string.IsNullOrEmpty(customField.TimeSpanValue))
                                    results.Add(customField);
                                break;
                            case Shared.Core.Types.CustomFieldDataType.DateTime:
                                if (!string.IsNullOrEmpty(customField.DateTimeValue) && !string.IsNullOrEmpty(customField.TimeSpanValue))
                                    results.Add(customField);
                                break;
                        }
                        break;
                    case Shared.Core.Types.CustomFieldType.MultiSelect:
                        if (!string.IsNullOrEmpty(customField.StringValue))
                            results.Add(customField);
                        break;
                    case Shared.Core.Types.CustomFieldType.Dropdown:
                        if (!string.IsNullOrEmpty(customField.StringValue))
                            results.Add(customField);
                        break;
                    case Shared.Core.Types.CustomFieldType.Email:
                        if (!string.IsNullOrEmpty(customField.StringValue))
                            results.Add(customField);
                        break;
                    case Shared.Core.Types.CustomFieldType.PhoneNumber:
                        if (!string.IsNullOrEmpty(customField.StringValue))
                            results.Add(customField);
                        break;
                }
            }
            return results;
        }

    }
}
